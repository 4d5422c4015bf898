// Stands in for the engine's ModelFla: one art file (fla) of the game, by id, loaded from the asset bundle named after it.
namespace Assets.Plugins.Eldemex {
	public class ModelFla : ModelBase {
		public ModelFla(string pId) : base(pId) {
		}

		public string getAssetBundlePath() {
			return "modelfla/" + id.ToLowerInvariant();
		}
	}
}
