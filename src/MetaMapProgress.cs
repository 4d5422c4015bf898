/*
 * Tracks the nodes of one map. Each MetaMapNodeProgress is created on first request by id, and the
 * nodes are saved in a Hashtable keyed by node id.
 */
using System.Collections;

public class MetaMapProgress
{
	public ModelMap modelMap;

    private Hashtable saveData = new Hashtable();

	public VectorFlash<MetaMapNodeProgress> allNodes = new VectorFlash<MetaMapNodeProgress>();

	public MetaMapProgress(ModelMap pModelMap)
	{
		this.modelMap = pModelMap;
	}

    public void clear()
    {
		for (var i = 0; i < allNodes.length; i++)
		{
			var node = allNodes[i];
			node.clear();
		}
	}

	public Hashtable encode()
    {
		saveData = new Hashtable();
		for (int i = 0; i < allNodes.length; i++)
		{
			MetaMapNodeProgress node = allNodes[i];
			this.saveData[node.id] = node.encode();
		}
		return this.saveData;
    }



	public void decode(Hashtable loadData)
	{
		if (loadData == null)
		{
			return;
		}

		// Merges into the existing nodes rather than replacing them. Every key must be a string,
		// or the foreach cast throws.
		foreach (string id in loadData.Keys)
		{
			getMapNodeFromId(id).decode((Hashtable)loadData[id]);

		}
	}

    public MetaMapNodeProgress getMapNodeFromId(string id)
    {
		for (int i = 0; i < allNodes.length; i++)
		{
			MetaMapNodeProgress node = allNodes[i];
			if (node.id == id)
			{
				return node;
			}
		}

		// Unknown ids are never rejected: a new node is added and returned.
		MetaMapNodeProgress newNode = new MetaMapNodeProgress(this.modelMap,id);
		allNodes.push(newNode);
		return newNode;
	}
}
