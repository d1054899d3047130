/*
 * Draws a tile's interior: the ground sprite, a mineral or treasure overlay, a special child
 * driven by FieldActionsScript, and a dig animation that slides a masking alpha sprite across the
 * tile with iTween. updateFieldMineral takes the first matching category in this order: digging,
 * mineral, treasure, special diamond, empty or build base, immortal, plain field, special types,
 * and finally plain ground. checkActions forwards to the actions script only while the player
 * moves slowly on the vertical axis.
 */
using UnityEngine;
public class FieldInsideScript : MonoBehaviour
{
    /// <summary>
    /// Chooses which axis the tween moves the alpha sprite along.
    /// </summary>
    bool isDown;
    public GameObject groundObj;
    public GameObject mineralObj;
    public GameObject specialObj;
    public SpriteRenderer mineralSprite;
    public SpriteRenderer fieldSprite;
    public FieldActionsScript fieldScript;
    public GameObject alphaSprite;

    /// <summary>
    /// The parent link is set once, on the first rebuild. A digging cell returns before
    /// disableDigFieldAnim, so a running dig animation keeps playing.
    /// </summary>
    public void updateFieldMineral(MineralType fieldType, Field parentMain)
    {
        if (fieldScript.parent == null)
            fieldScript.parent = parentMain;
        fieldScript.disable();
        if (fieldType == MineralType.mineralNoneDigging)
        {
            setGround(true);
            setSpecial(false);
            setMineral(false);
            return;
        }
        disableDigFieldAnim();
        // Minerals are checked before treasures, so a type in both ranges is drawn as a mineral. A
        // lookup that finds no sprite falls through to the next category.
        if (updateFieldAsMineral((int)fieldType))
            return;
        if (updateFieldAsTreasure((int)fieldType))
            return;
        if (updateFieldAsSpecialTreasure((int)fieldType))
            return;
        setMineral(false);
        if (fieldType == MineralType.mineralNone || fieldType == MineralType.mineralBuildBase)
        {
            setGround(false);
            setSpecial(false);
            return;
        }
        if (fieldType == MineralType.mineralImmortal)
        {
            setGround(true);
            setSpecial(false);
            // setGround has already assigned fieldTexture, so this overwrite must come after it.
            fieldSprite.sprite = FactorySpriteManager.factory().immortalTexture;
            return;
        }
        if (fieldType == MineralType.mineralField)
        {
            setGround(true);
            setSpecial(false);
            fieldSprite.sprite = FactorySpriteManager.factory().fieldTexture;
            return;
        }
        // Any remaining type gets ground first. updateFieldAsSpecial can then hide it for
        // explosion and wood-holder types.
        setGround(true);
        if (updateFieldAsSpecial(fieldType))
            return;
        setSpecial(false);
        fieldSprite.sprite = FactorySpriteManager.factory().fieldTexture;
    }

    /// <summary>
    /// The sprite index is relative to mineral_item_0; for example, mineral_item_0 + 2 asks
    /// getTresure for 2. Both ends of the range are inclusive.
    /// </summary>
    protected bool updateFieldAsTreasure(int fieldType)
    {
        if (fieldType < (int)MineralType.mineral_item_0 || fieldType > (int)MineralType.mineral_item_8)
            return false;
        Sprite textureResource = FactorySpriteManager.factory().getTresure(fieldType - ((int)MineralType.mineral_item_0));
        if (textureResource == null)
            return false;
        setGround(true);
        setSpecial(false);
        setMineral(true);
        mineralSprite.sprite = textureResource;
        return true;
    }
    protected bool updateFieldAsSpecialTreasure(int fieldType)
    {
        if (fieldType != (int)MineralType.mineral_item_special_diamond)
            return false;
        Sprite textureResource = FactorySpriteManager.factory().getDiamond();
        if (textureResource == null)
            return false;
        setGround(true);
        setSpecial(false);
        setMineral(true);
        mineralSprite.sprite = textureResource;
        return true;
    }
    /// <summary>
    /// Accepts enum values 0 through mineralTen inclusive. A missing sprite returns false, so later
    /// categories get a chance.
    /// </summary>
    protected bool updateFieldAsMineral(int fieldType)
    {
        if (fieldType < 0 || fieldType > (int)MineralType.mineralTen)
            return false;
        Sprite textureResource = FactorySpriteManager.factory().getMineral((MineralType)fieldType);
        if (textureResource == null)
            return false;
        setGround(true);
        setSpecial(false);
        setMineral(true);
        mineralSprite.sprite = textureResource;
        return true;
    }
    /// <summary>
    /// Plain explosion, second explosion and wood holder hide the ground. Gas and lava explosions,
    /// the fieldFirstType..fieldLastType range, water and thunder keep it. The result of setAs is
    /// not checked here.
    /// </summary>
    protected bool updateFieldAsSpecial(MineralType fieldType)
    {
        if (fieldType == MineralType.MineralExplosion || fieldType == MineralType.MineralGasExplosion || fieldType == MineralType.MineralLawaExplosion)
        {
            if (fieldType == MineralType.MineralExplosion)
                setGround(false);
            setSpecial(true);
            fieldScript.setAs(fieldType);
            return true;
        }
        if (fieldType == MineralType.MineralExplosion2)
        {
            setGround(false);
            setSpecial(true);
            fieldScript.setAs(fieldType);
            return true;
        }
        if (fieldType == MineralType.mineralWoodHolder)
        {
            setGround(false);
            setSpecial(true);
            fieldScript.setAs(fieldType);
            return true;
        }
        if (fieldType >= MineralType.fieldFirstType && fieldType <= MineralType.fieldLastType)
        {
            setSpecial(true);
            fieldScript.setAs(fieldType);
            return true;
        }
        if (fieldType == MineralType.mineral_water || fieldType == MineralType.mineral_thunder)
        {
            setSpecial(true);
            fieldScript.setAs(fieldType);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Skipped while the player's vertical speed magnitude exceeds 5. For example, -6 skips and 4.9
    /// runs.
    /// </summary>
    public virtual void checkActions(MineralType fieldType, int fieldX, int fieldY)
    {
        if (Mathf.Abs(Player.playerSpeedY) > 5f)
            return;
        fieldScript.checkActions(fieldType, fieldX, fieldY);
        return;
    }

    /// <summary>
    /// Acts only while the alpha sprite is showing. Tweens on this object and its children are
    /// stopped, and the ground sprite is unmasked.
    /// </summary>
    protected void disableDigFieldAnim()
    {
        if (alphaSprite != null && alphaSprite.activeSelf)
        {
            iTween.Stop(gameObject, true);
            alphaSprite.SetActive(false);
            fieldSprite.maskInteraction = SpriteMaskInteraction.None;
        }
    }

    /// <summary>
    /// Every call also resets the ground sprite to fieldTexture, whether ground is enabled or not.
    /// </summary>
    protected void setGround(bool isEnabledd)
    {
        groundObj.SetActive(isEnabledd);
        fieldSprite.sprite = FactorySpriteManager.factory().fieldTexture;
    }
    protected void setMineral(bool isEnabledd)
    {
        mineralObj.SetActive(isEnabledd);
    }
    protected void setSpecial(bool isEnabledd)
    {
        // Hiding the special object also detaches its behaviour component.
        if (!isEnabledd)
            fieldScript.manualDeteach();
        specialObj.SetActive(isEnabledd);
    }

    /// <summary>
    /// Down slides along y from 0.17 to -1.15, rotated -90 degrees. Left uses the same values along
    /// x, mirrored by scale -1. Right slides from -0.17 to 1.15.
    /// </summary>
    public void digDown(float speed)
    {
        isDown = true;
        moveDigAlpha(0.17f, -1.15f, 1f, -90f, speed);
    }
    public void digLeft(float speed)
    {
        isDown = false;
        moveDigAlpha(0.17f, -1.15f, -1f, 0f, speed);
    }
    public void digRight(float speed)
    {
        isDown = false;
        moveDigAlpha(-0.17f, 1.15f, 1f, 0f, speed);
    }
    /// <summary>
    /// The start position is set before activation, so the first visible frame is already in place.
    /// iTween calls tweenAlphaUpdate and tweenCompleteAlpha by name, so renaming them breaks the
    /// animation. Masking the ground sprite shows only the part inside the alpha mask.
    /// </summary>
    void moveDigAlpha(float stX, float endX, float scaleX, float rotZ, float speed)
    {
        if (isDown)
            alphaSprite.transform.localPosition = new Vector2(0, stX);
        else
            alphaSprite.transform.localPosition = new Vector2(stX, 0);
        alphaSprite.transform.localScale = new Vector2(scaleX, 1);
        alphaSprite.transform.localRotation = Quaternion.Euler(0, 0, rotZ);
        alphaSprite.SetActive(true);
        iTween.ValueTo(gameObject, iTween.Hash("from", stX, "to", endX, "time", speed,
            "easetype", "linear", "onUpdate", "tweenAlphaUpdate",
            "onComplete", "tweenCompleteAlpha"));
        fieldSprite.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
    }

    /// <summary>
    /// Ends the dig at once: the tween is stopped and the completion step runs directly.
    /// </summary>
    public void stopDigging()
    {
        disableDigFieldAnim();
        iTween.Stop(gameObject, true);
        tweenCompleteAlpha();
    }

    void tweenAlphaUpdate(float value)
    {
        if (isDown)
            alphaSprite.transform.localPosition = new Vector2(0, value);
        else
            alphaSprite.transform.localPosition = new Vector2(value, 0);
    }

    /// <summary>
    /// The alpha sprite returns to its rest offset, and the ground sprite is removed. It stays
    /// empty until a later setGround assigns fieldTexture again.
    /// </summary>
    void tweenCompleteAlpha()
    {
        alphaSprite.SetActive(false);
        alphaSprite.transform.localPosition = new Vector2(-0.165f, 0f);
        fieldSprite.sprite = null;
        fieldSprite.maskInteraction = SpriteMaskInteraction.None;
    }
}
