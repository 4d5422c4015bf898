/*
 * Builds the trail of trash pieces the hero rides and links their navigation nodes into the map
 * graph. constructTrail lays TRAIL_LENGTH pieces end to end, links each piece's last node to the
 * next piece's first node, sets the start node on the third piece and joins the final piece to the
 * secured node by a spring. recreate throws the pieces away and builds a new trail, and while
 * enabled the gameplay moves every piece by its scroll speed.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapIndustry_TrashGameplay_TrashGroup : ActorComponent {
	private LogicMapIndustry_Part2_TrashGameplay logicTrashGameplay;

	private VectorFlash<FxIndustryJunk> nodeFx = new VectorFlash<FxIndustryJunk>();

	private GameEffect lastFx;

	/// <summary>
	/// Pool of pieces that getRandomFx picks from once the first five pieces are placed.
	/// </summary>
	private VectorFlash<ModelFlashAnimation> allAnims = new VectorFlash<ModelFlashAnimation>();

	public LogicMapIndustry_TrashGameplay_TrashGroup(LogicMapIndustry_Part2_TrashGameplay logicMapIndustry_Part2_TrashGameplay) {
		logicTrashGameplay = logicMapIndustry_Part2_TrashGameplay;
		allAnims.push(ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_0);
		allAnims.push(ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_1);
		allAnims.push(ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_2);
		allAnims.push(ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_3);
		allAnims.push(ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_4);
		// Built here with the gameplay's TRAIL_LENGTH, which is already 17 because field
		// initializers run before the constructor body.
		constructTrail();
	}

	public override void start () {
		base.start();
	}

	private void constructTrail() {
		// Running offset, advanced by each piece's own spacing; it is passed as the x position of
		// the next piece.
		int currentY = 0;
		int i = 0;
		for (; i < logicTrashGameplay.TRAIL_LENGTH; i++)
		{
			FxIndustryJunk createdFx = createRandomFx(currentY);
			FxIndustryJunk fx = createdFx;
			currentY += fx.distAccordingToFx();
			lastFx = fx;
		}
		int j = 0;
		// Links piece j to piece j+1, so a trail of n pieces gets n-1 links and a jump entry for
		// each.
		for (; j < nodeFx.length - 1; j++)
		{
			MetaMapLink link = new MetaMapLink(nodeFx[j].metaMapTrail.getLast(), nodeFx[j + 1].metaMapTrail.getFirst(), true, true, true);
			logicTrashGameplay.logicMap.metaMapGraph.graph.addLink(link);
			logicTrashGameplay.logicMap.addJumpToList(nodeFx[j].metaMapTrail.getLast(), nodeFx[j + 1].metaMapTrail.getFirst());
			nodeFx[j].lastLink = link;
		}
		// Start is the first node of the third piece, which needs at least 3 pieces; the trail
		// never drops below 10.
		logicTrashGameplay.logicMap.metaMapGraph.startingNode = nodeFx[2].metaMapTrail.getFirst();
		setLastJump();
	}

	private void setLastJump() {
		FxIndustryJunk fxIndustryJunk = nodeFx[nodeFx.length - 1];
		MetaMapNode nodeToGo = fxIndustryJunk.metaMapTrail.getLast();
		// One-way spring link from the trail's last node into the secured area, whose callbacks
		// trigger the win and the end of the sequence.
		MetaMapLink securedLink = new MetaMapLink(nodeToGo, logicTrashGameplay.logicMap.nodeSecured.getFirst(), false, true, false);
		MetaMapLink link = securedLink;
		logicTrashGameplay.logicMap.metaMapGraph.graph.addLink(link);
		LogicSpringFromNodes_Trash springToSecured = new LogicSpringFromNodes_Trash(logicTrashGameplay.logicMap, nodeToGo, logicTrashGameplay.logicMap.nodeSecured.getFirst());
		LogicSpringFromNodes_Trash logicSpring = springToSecured;
		logicTrashGameplay.logicMap.logicEnterNodes.addLogicEnternode(logicSpring);
		logicSpring.callbackOnExit = new Callback(logicTrashGameplay.onEndGameplayStartSpring);
		logicSpring.callbackOnEndSpring = new Callback(logicTrashGameplay.onEndGameplay);
	}

	internal void startRolling() {
		int i = 0;
		for (; i < nodeFx.length; i++)
		{
			nodeFx[i].startRolling();
		}
		enabled = true;
	}

	internal bool isTouchingSomething(LogicMapIndustry_Part2_OneSaw saw) {
		bool ret = false;
		int i = 0;
		for (; i < nodeFx.length; i++)
		{
			// The call comes before ret so every piece is tested even after a hit.
			ret = (nodeFx[i].checkIfTouchSaw(saw) || ret);
		}
		return ret;
	}

	internal void recreate() {
		destroyAll();
		constructTrail();
	}

	public void destroyAll() {
		int i = 0;
		for (; i < nodeFx.length; i++)
		{
			nodeFx[i].destroy();
		}
		// A new list replaces the old one, so later builds index from zero.
		nodeFx = new VectorFlash<FxIndustryJunk>();
	}

	public void move(float speed) {
		int i = 0;
		for (; i < nodeFx.length; i++)
		{
			nodeFx[i].move(speed);
		}
	}

	private FxIndustryJunk createRandomFx(float x) {
		ModelFlashAnimation randomAnim = getRandomFx();
		ModelFlashAnimation anim = randomAnim;
		FxIndustryJunk createdFx = new FxIndustryJunk(logicTrashGameplay.logicMap, anim, x, 0.0F);
		FxIndustryJunk fx = createdFx;
		fx.addNodesAccordingToFx(nodeFx.length);
		nodeFx.push(fx);
		return fx;
	}

	private ModelFlashAnimation getRandomFx() {
		// Choice is driven by the piece count: with 17 pieces, indexes 0 to 4 are STRUCT_0, index
		// 16 is STRUCT_LAST, and in between any piece that follows a non-STRUCT_0 piece is
		// STRUCT_0 again.
		if (nodeFx.length >= logicTrashGameplay.TRAIL_LENGTH - 1)
		{
			return ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_LAST;
		}
		if (nodeFx.length < 5)
		{
			return ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_0;
		}
		if (!((ModelBase)lastFx.renderComponent.animView.modelAnim).isEquals(ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_0))
		{
			return ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_0;
		}
		// Random only after a STRUCT_0 piece; the pool also holds STRUCT_0, so runs of it can
		// occur.
		ModelFlashAnimation randomAnim = allAnims.pickRandom();

		return randomAnim;
	}


}
