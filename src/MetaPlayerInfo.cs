/*
 * Holds one player's cosmetic picks (shape, texture, trail, firework) for a ModelPlayer. It saves
 * each pick to a Hashtable as its id string and reads it back the same way. It also steps each
 * pick forward or back through its enum's ALL list, wrapping at both ends. When decoding, an id
 * that resolves to a null entry (isNull) is replaced by a default. Shape and trail take the
 * default from the ModelPlayer, and texture and firework take the enum's getDefault().
 */
using System.Collections;
using UnityEngine;



public class MetaPlayerInfo
{
/// <summary>
/// Read by Decode for the shape and trail fallbacks, so it must be set before Decode runs. Only the
/// constructors assign it.
/// </summary>
private ModelPlayer modelPlayer;
public ModelPlayerShape modelPlayerShape = ModelPlayerShapeEnum.NULL;
public ModelPlayerTexture modelPlayerTexture = ModelPlayerTextureEnum.NULL;
public ModelPlayerTrail modelPlayerTrail = ModelPlayerTrailEnum.NULL;
public ModelPlayerFirework modelPlayerFirework = ModelPlayerFireworkEnum.NULL;
/// <summary>
/// Copies references only: the new instance shares the same ModelPlayer and model objects as the
/// source.
/// </summary>
public MetaPlayerInfo(MetaPlayerInfo metaPlayerInfoToCopy)
{
modelPlayer = metaPlayerInfoToCopy.modelPlayer;
modelPlayerShape = metaPlayerInfoToCopy.modelPlayerShape;
modelPlayerTexture = metaPlayerInfoToCopy.modelPlayerTexture;
modelPlayerTrail = metaPlayerInfoToCopy.modelPlayerTrail;
modelPlayerFirework = metaPlayerInfoToCopy.modelPlayerFirework;
}

public MetaPlayerInfo(ModelPlayer i_ModelPlayer)
{
this.modelPlayer = i_ModelPlayer;
this.modelPlayerShape = i_ModelPlayer.defaultSkin;
this.modelPlayerTrail = i_ModelPlayer.defaultTrail;

// Texture is the one pick with no per-player default; it always starts from the enum default.
this.modelPlayerTexture = ModelPlayerTextureEnum.getDefault();
this.modelPlayerFirework = i_ModelPlayer.defaultFirework;
}
/// <summary>
/// Reused by every Encode call, so each call returns the same Hashtable instance, overwritten with
/// the current ids.
/// </summary>
private Hashtable saveData = new Hashtable();
private const string PLAYER_SHAPE_KEY = "playerShapeId";
private const string PLAYER_TEXTURE_KEY = "playerTextureId";
private const string PLAYER_TRAIL_KEY = "playerTrailId";
private const string PLAYER_FIREWORK_KEY = "playerFireworkId";
public Hashtable Encode()
{
saveData[PLAYER_SHAPE_KEY] = modelPlayerShape.id;
saveData[PLAYER_TEXTURE_KEY] = modelPlayerTexture.id;
saveData[PLAYER_TRAIL_KEY] = modelPlayerTrail.id;
saveData[PLAYER_FIREWORK_KEY] = modelPlayerFirework.id;
return saveData;
}
/// <summary>
/// A null loadData leaves every current pick unchanged.
/// </summary>
public void Decode(Hashtable loadData)
{
if (loadData == null)
{
return;
}

// The (string) cast throws InvalidCastException if the stored value is some other type.
modelPlayerShape = ModelPlayerShapeEnum.getFromId((string)loadData[PLAYER_SHAPE_KEY]);
if (modelPlayerShape.isNull) { modelPlayerShape = modelPlayer.defaultSkin;  }

modelPlayerTexture = ModelPlayerTextureEnum.getFromId((string)loadData[PLAYER_TEXTURE_KEY]);
if (modelPlayerTexture.isNull) { modelPlayerTexture = ModelPlayerTextureEnum.getDefault(); }

modelPlayerTrail = ModelPlayerTrailEnum.getFromId((string)loadData[PLAYER_TRAIL_KEY]);
if (modelPlayerTrail.isNull) { modelPlayerTrail = modelPlayer.defaultTrail; }

// The fallback here is the enum default, not modelPlayer.defaultFirework, which the constructor
// uses.
modelPlayerFirework = ModelPlayerFireworkEnum.getFromId((string)loadData[PLAYER_FIREWORK_KEY]);
if (modelPlayerFirework.isNull) { modelPlayerFirework = ModelPlayerFireworkEnum.getDefault(); }
}

/// <summary>
/// This returns the selected modelPlayerShape.
/// </summary>
public ModelPlayerShape GetShape()
{
return modelPlayerShape;
}

/// <summary>
/// Wraps past the end. For example, with 3 shapes and the current one at index 2, the index becomes
/// 3, which is &gt;= 3, so it resets to 0.
/// </summary>
public void SelectNextShape()
{
int selectedShapeIndex = ModelPlayerShapeEnum.GetIndexFromModel(modelPlayerShape);
selectedShapeIndex++;
if (selectedShapeIndex >= ModelPlayerShapeEnum.ALL.length)
{
selectedShapeIndex = 0;

}

modelPlayerShape = ModelPlayerShapeEnum.ALL[selectedShapeIndex];
}
/// <summary>
/// Wraps below zero. For example, with 3 shapes, index 0 becomes -1 and resets to 2.
/// </summary>
public void SelectPrevShape()
{
int selectedShapeIndex = ModelPlayerShapeEnum.GetIndexFromModel(modelPlayerShape);
selectedShapeIndex--;
if (selectedShapeIndex < 0)
{
selectedShapeIndex = ModelPlayerShapeEnum.ALL.length-1;

}

modelPlayerShape = ModelPlayerShapeEnum.ALL[selectedShapeIndex];
}
public ModelPlayerTrail GetTrail()
{
return modelPlayerTrail;
}

/// <summary>
/// Same forward wrap as SelectNextShape, over the trail list.
/// </summary>
public void SelectNextTrail()
{
int i_trail = ModelPlayerTrailEnum.GetIndexFromModel(modelPlayerTrail);
i_trail++;
if (i_trail >= ModelPlayerTrailEnum.ALL.length)
{
i_trail = 0;
}

modelPlayerTrail = ModelPlayerTrailEnum.ALL[i_trail];
}
/// <summary>
/// Same backward wrap as SelectPrevShape, over the trail list.
/// </summary>
public void SelectPrevTrail()
{
int i_trail = ModelPlayerTrailEnum.GetIndexFromModel(modelPlayerTrail);
i_trail--;
if (i_trail < 0)
{
i_trail = ModelPlayerTrailEnum.ALL.length - 1;
}

modelPlayerTrail = ModelPlayerTrailEnum.ALL[i_trail];
}
public ModelPlayerFirework GetFirework()
{
return ModelPlayerFireworkEnum.NULL;
}
/// <summary>
/// Same forward wrap over the firework list; it changes modelPlayerFirework, which Encode saves.
/// </summary>
public void SelectNextFirework()
{
int i_firework = ModelPlayerFireworkEnum.GetIndexFromModel(modelPlayerFirework);
i_firework++;
if (i_firework >= ModelPlayerFireworkEnum.ALL.length)
{
i_firework = 0;
}

modelPlayerFirework = ModelPlayerFireworkEnum.ALL[i_firework];
}
/// <summary>
/// Backward wrap over the firework list; index 0 goes to ALL.length - 1.
/// </summary>
public void SelectPrevFirework()
{
int i_firework = ModelPlayerFireworkEnum.GetIndexFromModel(modelPlayerFirework);
i_firework--;
if (i_firework < 0)
{
i_firework = ModelPlayerFireworkEnum.ALL.length - 1;
}

modelPlayerFirework = ModelPlayerFireworkEnum.ALL[i_firework];
}
}
