/// <summary>
/// Static factory that chooses and sets up construction wall effects. The player-based factories
/// map PLAYER_1 to the square wall, PLAYER_2 to the triangle, PLAYER_3 to the pentagon and PLAYER_4
/// to the circle, and fall back to the square wall for a null or unmatched player. The
/// end-of-challenge factory always builds the square challenge wall and varies only the animation
/// model. Only createWallFullPowerFx calls start itself. The spike factories set px and py, while
/// the player-based ones set neither.
/// </summary>
public class FxConstructionWallAnim
{
    public FxConstructionWallAnim()
    {
    }

    /// <summary>
    /// Puts the grid origin at the camera view's top-left, 154 pixels down, and starts it
    /// immediately. The speeds are then written straight into logicExplode, because start has
    /// already copied the field defaults of 15 and 0.05 into it.
    /// </summary>
    public static Actor createWallFullPowerFx(float pX, float pY, uint color)
    {
        FxConstructionSquareWallAnim _fx = new FxConstructionSquareWallAnim(pX, pY, color);
        _fx.px = CameraFlash.mainCamera.boundsFOV.left;
        _fx.py = CameraFlash.mainCamera.boundsFOV.top + 154f;
        _fx.start();
        _fx.logicExplode.radiusSpeed = 15f;
        _fx.logicExplode.radiusSpeedSpeed = 0.2f;
        return _fx;
    }

    /// <summary>
    /// Anchors the spike wall at the camera view's top-left; start is not called here.
    /// </summary>
    public static Actor createSpikeWallFx(float pX, float pY)
    {
        return new FxConstructionSpikeWallAnim(pX, pY, 16719985u)
        {
            px = CameraFlash.mainCamera.boundsFOV.left,
            py = CameraFlash.mainCamera.boundsFOV.top
        };
    }

    /// <summary>
    /// The initializer sets radiusSpeed to 15 and radiusSpeedSpeed to 0.02 alongside the position,
    /// so both are in place before anything starts the wall.
    /// </summary>
    public static Actor createSpikeWallFxSuperSlow(float pX, float pY)
    {
        return new FxConstructionSpikeWallAnim(pX, pY, 16719985u)
        {
            px = CameraFlash.mainCamera.boundsFOV.left,
            py = CameraFlash.mainCamera.boundsFOV.top,
            radiusSpeed = 15,
            radiusSpeedSpeed = 0.02f
        };
    }

    /// <summary>
    /// Backward spike wall anchored at the camera view's top-left and given a zero tint.
    /// </summary>
    public static Actor createSpikeWallFxBackwards(float pX, float pY)
    {
        return new FxConstructionSpikeWallAnimBackward(pX, pY, 0u)
        {
            px = CameraFlash.mainCamera.boundsFOV.left,
            py = CameraFlash.mainCamera.boundsFOV.top
        };
    }

    /// <summary>
    /// The checks run in player order; a null player and an unmatched player both get the square
    /// wall.
    /// </summary>
    public static Actor createWallFx(ModelPlayer modelPlayer, float pX, float pY, uint color)
    {
        if (modelPlayer == null)
        {
            return new FxConstructionSquareWallAnim(pX, pY, color);
        }
        if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_1))
        {
            return new FxConstructionSquareWallAnim(pX, pY, color);
        }
        if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_2))
        {
            return new FxConstructionTriangleWallAnim(pX, pY, color);
        }
        if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_3))
        {
            return new FxConstructionPentagonWallAnim(pX, pY, color);
        }
        if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_4))
        {
            return new FxConstructionCircleWallAnim(pX, pY, color);
        }
        return new FxConstructionSquareWallAnim(pX, pY, color);
    }

    /// <summary>
    /// Same mapping as createWallFx, but returns the backwards variants.
    /// </summary>
    public static Actor createWallFxBackward(ModelPlayer modelPlayer, float pX, float pY, uint color)
    {
        if (modelPlayer == null)
        {
            return new FxConstructionSquareWallBackwardsAnim(pX, pY, color);
        }
        if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_1))
        {
            return new FxConstructionSquareWallBackwardsAnim(pX, pY, color);
        }
        if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_2))
        {
            return new FxConstructionTriangleWallBackwardsAnim(pX, pY, color);
        }
        if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_3))
        {
            return new FxConstructionPentagonWallBackwardsAnim(pX, pY, color);
        }
        if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_4))
        {
            return new FxConstructionCircleWallBackwardsAnim(pX, pY, color);
        }
        return new FxConstructionSquareWallBackwardsAnim(pX, pY, color);
    }

    /// <summary>
    /// Every branch builds FxConstructionSquareWallChallengeAnim, and only the challenge animation
    /// model differs by player. A null or unmatched player gets the square model.
    /// </summary>
    public static Actor createWallFxEndChallenge(ModelPlayer modelPlayer, float pX, float pY, uint color)
    {
        if (modelPlayer == null)
        {
            return new FxConstructionSquareWallChallengeAnim(pX, pY, color, ModelFlashAnimationEnum.FX_SQUARE_CONSTRUCTION_CHALLENGE_ANIM);
        }
        if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_1))
        {
            return new FxConstructionSquareWallChallengeAnim(pX, pY, color, ModelFlashAnimationEnum.FX_SQUARE_CONSTRUCTION_CHALLENGE_ANIM);
        }
        if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_2))
        {
            return new FxConstructionSquareWallChallengeAnim(pX, pY, color, ModelFlashAnimationEnum.FX_TRIANGLE_CONSTRUCTION_CHALLENGE_ANIM);
        }
        if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_3))
        {
            return new FxConstructionSquareWallChallengeAnim(pX, pY, color, ModelFlashAnimationEnum.FX_PENTAGON_CONSTRUCTION_CHALLENGE_ANIM);
        }
        if (modelPlayer.isEquals(ModelPlayerEnum.PLAYER_4))
        {
            return new FxConstructionSquareWallChallengeAnim(pX, pY, color, ModelFlashAnimationEnum.FX_CIRCLE_CONSTRUCTION_CHALLENGE_ANIM);
        }
        return new FxConstructionSquareWallChallengeAnim(pX, pY, color, ModelFlashAnimationEnum.FX_SQUARE_CONSTRUCTION_CHALLENGE_ANIM);
    }
}
