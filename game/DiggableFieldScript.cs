/*
 * Shows one dig-animation cell of a grid. Start caches the components, measures the cell size and
 * clears the sprite; setFieldAs then places the cell by grid coordinates and hides it.
 * playAnimation shows the cell, picks the vertical or the horizontal clip (mirrored for left), and
 * a coroutine hides it again after 1/time seconds and puts the base texture back. onEndAnimAndHide
 * does the same hiding at once.
 */
using UnityEngine;
using System.Collections;

public class DiggableFieldScript : MonoBehaviour
{
    Animator anim;
    SpriteRenderer fieldRenderer;
    double boxHeight;
	bool facingRight = true;

	void Start ()
    {
        anim = GetComponent<Animator>();
        fieldRenderer = GetComponent<SpriteRenderer>();
		transform.localScale = new Vector3 (1,1,1);
        // Measured before the sprite is cleared on the next line, so the cell size comes from the
        // sprite the renderer starts with.
        boxHeight = fieldRenderer.bounds.size.y;
		fieldRenderer.sprite = null;
	}
    #region INIT_TEXTURE

    /*******************************************INIT FIELD TEXTURE*******************************************/
    public void setFieldAs(int x, int y)
    {
        // Columns run right and rows run down: with boxHeight 0.64, cell (3, 2) goes to (1.92,
        // -1.28, 1).
        this.transform.position = new Vector3((float)(x * boxHeight), (float)(y * (-boxHeight)), 1);
        fieldRenderer.sprite = Game.factory().fieldTexture;
        this.gameObject.SetActive(false);
    }
    #endregion

    /***********************************************PLAY ANIM************************************************/
    public void playAnimation(DIG_DIRECTION direction, float time)
    {
        fieldRenderer.enabled = true;
        gameObject.SetActive(true);
		anim.enabled = true;
		anim.speed = time;

		if (direction == DIG_DIRECTION.DIG_DOWN)
		{
			anim.Play("FieldVerticalAnim", -1, 0.0f);
		}
		else if (direction == DIG_DIRECTION.DIG_RIGHT)
		{
			if(!facingRight)
			{
				flip();
			}
			anim.Play("FieldHorizontalAnim", -1, 0.0f);
		}
		else if (direction == DIG_DIRECTION.DIG_LEFT)
		{
			if(facingRight)
			{
				flip();
			}
			anim.Play("FieldHorizontalAnim", -1, 0.0f);
		}
        // The wait is 1/time plus 0.01 s, so time 2 hides the cell after 0.51 s.
        StartCoroutine(endAnimAndHide(1.0f/time));
    }
    IEnumerator endAnimAndHide(float time)
    {
        yield return new WaitForSeconds(time+0.01f);
        anim.enabled = false;
        fieldRenderer.sprite = Game.factory().fieldTexture;
        fieldRenderer.enabled = false;
        this.gameObject.SetActive(false);
    }
    public void onEndAnimAndHide()
    {
        anim.enabled = false;
        fieldRenderer.sprite = Game.factory().fieldTexture;
        fieldRenderer.enabled = false;
        this.gameObject.SetActive(false);
    }
	/** animer flip */
	void flip() {
		// facingRight tracks the sign of the x scale that Start reset to 1, so the left and right
		// branches flip only when the sign is wrong.
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
}
