/*
 * Field is one recycled world tile. It holds grid coordinates, reads its mineral type through
 * GameWorldHelper, and drives its child objects' visuals and collision state from that type. When
 * the tile moves to a new cell, initAsField is called. refreshField then rebuilds the visuals only
 * when the type or position differs from the last rebuild, or when oneMoreUpdate or clearObject
 * forces it. Digging, particles and special actions are passed on to FieldInsideScript, which owns
 * the sprites and the FieldActionsScript. World changes made here go through
 * GameWorldHelper.updateWorld, which refuses cells holding immortal or build-base values.
 */
using UnityEngine;

public class Field : FieldInterface
{
    public MineralType fieldType;
    public int fieldX;
    public int fieldY;
    public FieldParticleEmiterScript particleEmiter;
    public FieldInsideScript mInsideMineral;
    public GameObject collisions;
    public GameObject collisionsFallingChecker;
    public GameObject backField;
    /// <summary>
    /// Snapshot of the type and position last applied to the visuals; refreshField skips the
    /// rebuild while all three still match. With these start values, a tile placed at an ordinary
    /// cell does not match on its first refresh.
    /// </summary>
    MineralType prevFieldType = MineralType.MineralUnknown;
    int prevFieldX = 999;
    int prevFieldY = 999;

    /// <summary>
    /// When true, the next refreshField rebuilds even if the cache matches. It is cleared by
    /// initAsField and after each rebuild.
    /// </summary>
    bool oneMoreUpdate;

    public Field()
        : base()
    {
    }

    public MineralType getMineralType()
    {
        return fieldType;
    }

    /// <summary>
    /// fieldX and fieldY must be set before finishPrevActiveState, because it writes to those
    /// coordinates. With canFinish, a new cell found in a digging or explosion state is reset to
    /// empty before the refresh reads it.
    /// </summary>
    public override void initAsField(int x, int y, bool canFinish)
    {
        fieldX = x;
        fieldY = y;
        if (canFinish)
            finishPrevActiveState(GameWorldHelper.getWorld(x, y));
        oneMoreUpdate = false;
        refreshField();
    }

    public void updateFieldActions()
    {
        mInsideMineral.checkActions(fieldType, fieldX, fieldY);
    }

    public void refreshFieldAndReupdate()
    {
        oneMoreUpdate = true;
        refreshField();
    }

    public override void refreshField()
    {
        // Runs before the cache check, so the falling checker stays in sync even when the rebuild
        // is skipped.
        updateCollisionForFalling(fieldX, fieldY);
        fieldType = GameWorldHelper.getWorld(fieldX, fieldY);
        if (!oneMoreUpdate && fieldType == prevFieldType && prevFieldX == fieldX && prevFieldY == fieldY)
        {
            // The skip path still reapplies collision state for the current type.
            enableOrDisableField();
            return;
        }
        // Rows above the map (y < 0) hide the back field. The activeSelf checks avoid redundant
        // SetActive calls.
        if (fieldY < 0)
        {
            if (backField.activeSelf)
                backField.SetActive(false);
        }
        else
        {
            if (!backField.activeSelf)
                backField.SetActive(true);
        }
        // The cache is written before updateFieldMineral, so a refresh triggered again during that
        // call sees a match.
        oneMoreUpdate = false;
        prevFieldType = fieldType;
        prevFieldX = fieldX;
        prevFieldY = fieldY;
        mInsideMineral.updateFieldMineral(fieldType, this);
        enableOrDisableField();
    }

    /// <summary>
    /// Empty, build-base, wood-holder, digging and the two plain explosion types turn collisions
    /// off. Every other type, including gas and lava explosions, turns them on. The tile GameObject
    /// is active in each branch.
    /// </summary>
    private void enableOrDisableField()
    {
        if (fieldType == MineralType.mineralNone || fieldType == MineralType.mineralBuildBase)
            disableField();
        else
            if (fieldType == MineralType.mineralWoodHolder)
            disableOnlyCollision();
        else
                if (fieldType == MineralType.mineralNoneDigging)
            diggingField();
        else
                    if (fieldType == MineralType.MineralExplosion || fieldType == MineralType.MineralExplosion2)
            disableOnlyCollision();
        else
            enableField();
    }

    /// <summary>
    /// Digging, explosion, gas-explosion and lava-explosion cells are written back as mineralNone.
    /// Any other type is left untouched.
    /// </summary>
    private void finishPrevActiveState(MineralType typeToCheck)
    {
        if (typeToCheck == MineralType.mineralNoneDigging)
        {
            GameWorldHelper.updateWorld(MineralType.mineralNone, fieldX, fieldY);
            return;
        }
        if (typeToCheck == MineralType.MineralExplosion || typeToCheck == MineralType.MineralExplosion2)
        {
            GameWorldHelper.updateWorld(MineralType.mineralNone, fieldX, fieldY);
            return;
        }
        if (typeToCheck == MineralType.MineralGasExplosion || typeToCheck == MineralType.MineralLawaExplosion)
        {
            GameWorldHelper.updateWorld(MineralType.mineralNone, fieldX, fieldY);
            return;
        }
    }

    private void disableField()
    {
        gameObject.SetActive(true);
        collisions.SetActive(false);
    }
    private void disableOnlyCollision()
    {
        gameObject.SetActive(true);
        collisions.SetActive(false);
    }
    private void diggingField()
    {
        gameObject.SetActive(true);
        collisions.SetActive(false);
    }
    private void enableField()
    {
        gameObject.SetActive(true);
        collisions.SetActive(true);
    }


    /// <summary>
    /// The checker is active when the cell is solid by isEmptyInWorld. For example, a wood holder
    /// or explosion cell counts as empty, and a build-base cell counts as solid.
    /// </summary>
    private void updateCollisionForFalling(int fieldXs, int fieldYs)
    {
        if (!GameWorldHelper.isEmptyInWorld(fieldXs, fieldYs))
        {
            if (!collisionsFallingChecker.activeSelf)
                collisionsFallingChecker.SetActive(true);
        }
        else
            if (collisionsFallingChecker.activeSelf)
            collisionsFallingChecker.SetActive(false);
    }


    public SpriteRenderer getMainField()
    {
        return mInsideMineral.fieldSprite;
    }

    /// <summary>
    /// speed becomes the tween time in FieldInsideScript. Directions other than down, left and
    /// right do nothing.
    /// </summary>
    public void digField(DIG_DIRECTION direction, float speed)
    {
        if (direction == DIG_DIRECTION.DIG_DOWN)
            mInsideMineral.digDown(speed);
        else
            if (direction == DIG_DIRECTION.DIG_LEFT)
            mInsideMineral.digLeft(speed);
        else
                if (direction == DIG_DIRECTION.DIG_RIGHT)
            mInsideMineral.digRight(speed);
    }

    /// <summary>
    /// Clearing the world cell first can refresh this tile through reinitFieldFor. stopDigging runs
    /// afterwards, so its clearing of the ground sprite is not overwritten by that refresh.
    /// </summary>
    public void stopDiggingField()
    {
        GameWorldHelper.updateWorld(MineralType.mineralNone, fieldX, fieldY);
        mInsideMineral.stopDigging();
    }

    public Vector2 getFieldPos()
    {
        return new Vector2(fieldX, fieldY);
    }

    public int getFieldX()
    {
        return fieldX;
    }

    public int getFieldY()
    {
        return fieldY;
    }

    /// <summary>
    /// Each type maps to a fixed slot in the emitter's particles array: lava 0, gas 1, water 2,
    /// thunder 3. When playback ends, the callback schedules a delayed stop.
    /// </summary>
    public void checkEmiterForActions()
    {
        if (fieldType == MineralType.mineral_gas_0 || fieldType == MineralType.mineral_gas_1)
        {
            particleEmiter.playParticles(1, delegate { particleEmiter.delayStopParticles(); });
        }
        else
            if (fieldType == MineralType.mineral_lawa_0 || fieldType == MineralType.mineral_lawa_1)
        {
            particleEmiter.playParticles(0, delegate { particleEmiter.delayStopParticles(); });
        }
        else
                if (fieldType == MineralType.mineral_water)
        {
            particleEmiter.playParticles(2, delegate { particleEmiter.delayStopParticles(); });
        }
        else
                    if (fieldType == MineralType.mineral_thunder)
        {
            particleEmiter.playParticles(3, delegate { particleEmiter.delayStopParticles(); });
        }
    }


    /// <summary>
    /// Turns the cell into plain ground (mineralField); the visual update follows through
    /// reinitFieldFor.
    /// </summary>
    public void destroyStone()
    {
        GameWorldHelper.updateWorld(MineralType.mineralField, fieldX, fieldY);
    }

    /// <summary>
    /// Invalidates the cache so the next refreshField always rebuilds.
    /// </summary>
    public override void clearObject()
    {
        prevFieldType = MineralType.MineralUnknown;
        oneMoreUpdate = true;
    }

    public void callSpecialAction()
    {
        // Either link may be unset on a tile that has never been rebuilt, so the call is skipped
        // then.
        if (mInsideMineral == null || mInsideMineral.fieldScript == null)
            return;
        mInsideMineral.fieldScript.callSpecialFunction();
    }
}
