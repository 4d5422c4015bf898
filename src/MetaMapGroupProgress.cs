/*
 * Holds map progress for every map listed by ModelMapEnum, one MetaMapProgress per map, and saves
 * it in a Hashtable keyed by map id.
 */
using System.Collections;

public class MetaMapGroupProgress
{
	public VectorFlash<MetaMapProgress> allMaps = new VectorFlash<MetaMapProgress>();

    private Hashtable saveData = new Hashtable();


    public MetaMapGroupProgress()
    {
		for (int i = 0; i < ModelMapEnum.getNum(); i++)
        {
			ModelMap model = ModelMapEnum.getFromIndex(i);
			MetaMapProgress map = new MetaMapProgress(model);
			allMaps.push(map);
		}


    }
    public void clear()
    {
		for (int i = 0; i < allMaps.length; i++)
		{
			var map = allMaps[i];
			map.clear();
		}
	}

    public MetaMapProgress getFromModel(ModelMap model)
    {
		for (int i = 0; i < allMaps.length; i++)
		{
			MetaMapProgress map = allMaps[i];
			if (map.modelMap.isEquals(model))
			{
				return map;
			}
		}
		return null;
	}

	public Hashtable encode()
    {
		// Built fresh on each call, so a table returned earlier is not changed by later saves.
		saveData = new Hashtable();
		for (int i = 0; i < allMaps.length; i++)
		{
			MetaMapProgress map = allMaps[i];
			this.saveData[map.modelMap.id] = map.encode();
		}
		return this.saveData;
    }

	public void decode(Hashtable loadData)
	{
		if (loadData == null)
		{
			return;
		}
		// Replaces every map object, so references obtained before decode no longer belong to this
		// group.
		allMaps = new VectorFlash<MetaMapProgress>();
		for (int i = 0; i < ModelMapEnum.getNum(); i++)
		{
			ModelMap model = ModelMapEnum.getFromIndex(i);
			MetaMapProgress map = new MetaMapProgress(model);
			// A map id missing from the save indexes to null, and the map's decode then returns
			// early, leaving that map with no nodes.
			map.decode((Hashtable)loadData[model.id]);
			allMaps.push(map);
		}
	}

	public MetaMapNodeProgress getProgressOfNode(MetaMapNode metaMapNode)
    {
		MetaMapProgress map = getFromModel(metaMapNode.modelMap);
		if (map == null)
		{
			return null;
		}
		return map.getMapNodeFromId(metaMapNode.name);
	}
}
