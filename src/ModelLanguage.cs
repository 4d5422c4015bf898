// One language the texts can be shown in; the Hodor language is the test language that is never saved.
public class ModelLanguage : ModelBase
{
	private bool hodor;

	public ModelLanguage(string pId, bool pHodor) : base(pId) {
		hodor = pHodor;
	}

	public bool isHodor() {
		return hodor;
	}
}
