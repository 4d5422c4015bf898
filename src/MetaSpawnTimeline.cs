/*
 * Stores when a spawned item happens on the song timeline: a main time plus a warning lead before
 * it and an outro after it, each held as a MetaValue so it may be a number or an expression,
 * together with a name and a uniqueness model. encode writes the raw value strings and the
 * uniqueness id to a Hashtable, and decode reads them back and re-bakes them. The time helpers
 * combine these into absolute times or fractions of a MetaSong's length, and RefreshReference
 * rebuilds the uniqueness model from its stored index.
 */
using System.Collections;

[System.Serializable]
public class MetaSpawnTimeline:MetaParam
{
	[UnityEngine.SerializeField] MetaValue timeInMs = new MetaValue();
	[UnityEngine.SerializeField] MetaValue warningTime = new MetaValue(); //timeInMs - warningTime then appear !
	[UnityEngine.SerializeField] MetaValue outroTime = new MetaValue(); //timeInMs + outroTime then removed !

	public string name = string.Empty;
	[System.NonSerialized] public ModelTimelineUnique modelUnique = ModelTimelineUniqueEnum.NOT_UNIQUE;
	/// <summary>
	/// Serialized index that stands in for the non-serialized modelUnique; RefreshReference turns
	/// it back into the object.
	/// </summary>
	[UnityEngine.SerializeField] int modelUniqueId = ModelTimelineUniqueEnum.NOT_UNIQUE.indexInEnum;
	Hashtable saveData = new Hashtable();

	public MetaSpawnTimeline(ModelParam pModelParam) : base(pModelParam)
	{}

	public override Hashtable encode()
	{
		saveData = new Hashtable();
		saveData["timeInMs"] = timeInMs.getSimpleValue();
		saveData["warningTime"] = warningTime.getSimpleValue();
		saveData["outroTime"] = outroTime.getSimpleValue();
		saveData["modelUnique"] = modelUnique.id;
		saveData["name"] = name;
		return saveData;
	}

	public override void decode(Hashtable loadData)
	{
		if(loadData == null) {return;}
		// Every key read here must be present, since ToString on a missing entry throws.
		timeInMs.setValueAndBakeIfNeeded(loadData["timeInMs"].ToString());
		warningTime.setValueAndBakeIfNeeded(loadData["warningTime"].ToString());
		outroTime.setValueAndBakeIfNeeded(loadData["outroTime"].ToString());
		modelUnique = ModelTimelineUniqueEnum.getFromId(loadData["modelUnique"].ToString());
		// The index is copied before the null fallback below, so it reflects what getFromId
		// returned.
		modelUniqueId = modelUnique.indexInEnum;
		name = loadData["name"].ToString();

		if(modelUnique.isNull) 
		{
			modelUnique = ModelTimelineUniqueEnum.NOT_UNIQUE;
		}
		if(name == null)
		{
			name = string.Empty;
		}

	}

	public float timeWithWarningRelativeToSong(MetaSong metaSong)
	{
		// Example: time 30000, warning 2000 and songLength 60000 give 28000 / 60000, about 0.47; a
		// songLength of 0 yields infinity or NaN rather than an exception.
		return ( (time() - warningAsNumber() ) / metaSong.songLength );
	}

	public float timeRelativeToSong(MetaSong metaSong)
	{
		return ((time()) / metaSong.songLength );
	}

	public float time(){
		return timeAsNumber();
	}
	public float timeWithWarning()
	{
		return time() - warningAsNumber();
	}

	public float timeAfterOutro()
	{
		return time() + outroAsNumber();
	}

	public string getTimeStr()
	{
		// Returns the evaluated number as text, not the stored expression.
		return timeInMs.getSimpleValueAsNumber() + string.Empty;
	}

	public string getWarningStr()
	{
		return warningTime.getSimpleValueAsNumber() + string.Empty;
	}

	public string getOutroStr()
	{
		return outroTime.getSimpleValueAsNumber() + string.Empty;
	}

	public void setTime(float n)
	{
		timeInMs.setValueAsNumber(n);	
	}

	public void setOutro(float n)
	{
		outroTime.setValueAsNumber(n);	
	}

	public void setWarning(float n)
	{
		warningTime.setValueAsNumber(n);	
	}

	public float getPrctRelativeInSong(MetaSong metaSong)
	{
		return (time()/metaSong.songLength);
	}

	public float getPrctWarningRelativeInSong(MetaSong metaSong)
	{
		return (warningAsNumber()/metaSong.songLength);
	}

	public float getPrctOutroRelativeInSong(MetaSong metaSong)
	{
		return (outroAsNumber()/metaSong.songLength);
	}

	public void addTime(float mod)
	{
		// Reads the current evaluated time, so an expression is replaced by a plain number: 1000
		// plus 250 stores 1250.
		setTime(timeAsNumber() + mod);
	}

	public bool hasWarningTime(){return warningAsNumber() > 0;}
	public bool hasOutroTime(){return outroAsNumber() > 0;}

	public float timeAsNumber() {return timeInMs.getSimpleValueAsNumber();}
	public float warningAsNumber() {return warningTime.getSimpleValueAsNumber();}
	public float outroAsNumber() {return outroTime.getSimpleValueAsNumber();}

	public override void RefreshReference()
	{
		base.RefreshReference();
		if(modelUniqueId != -1)
		{
			modelUnique = ModelTimelineUniqueEnum.getFromIndex(modelUniqueId);
		}
	}
}
