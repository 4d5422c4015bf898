
/// <summary>
/// Keeps a vertical column of BossFinalFlower actors filled on one side while the view scrolls.
/// Flowers are pushed in creation order at a py that drops by gapBetweenFlower each time, so low
/// indices hold the flowers with the largest py. Each update builds at most one flower at
/// lastYTocheck, then shifts every flower and lastYTocheck by the slide tween, then removes
/// out-of-bounds flowers. The boss drives it through public calls that make picked flowers jump and
/// that retarget three tweens. Width and X offset are read only when a flower is created, so they
/// shape newly built flowers only. start must run first, because it registers the tweens on the
/// boss and fills the view.
/// </summary>
public class LogicBossFinal1FlowerLoopSide : ActorComponent{

    VectorFlash<BossFinalFlower> flowers = new VectorFlash<BossFinalFlower>();
    float gapBetweenFlower = 90;
    
	ModelSide modelSide;
    BossFinal1 boss;
    /// <summary>
    /// Py where the next flower will be placed; it slides with the flowers so the spacing between
    /// them is kept.
    /// </summary>
    float lastYTocheck;
    /// <summary>
    /// Flips with every flower built, so neighbouring flowers get opposite values.
    /// </summary>
    bool isOnHalfBeat;
    /// <summary>
    /// Running index into the boss metaSpawn random sequence; every random pick consumes one value,
    /// so results depend on call order.
    /// </summary>
    int numRandom;
	public bool autoPlayIntro;

	TweenNumberComponent tweenOffsetWidth;
    TweenNumberComponent tweenOffsetX;
	TweenNumberComponent tweenOffsetSlideYDown;
    
    public LogicBossFinal1FlowerLoopSide (BossFinal1 pBoss, ModelSide pModelSide) : base(){
        boss = pBoss;
        modelSide = pModelSide;
		tweenOffsetX = new TweenNumberComponent();
		tweenOffsetX.gotoValue = 0;
		tweenOffsetX.value = 0;
		tweenOffsetWidth = new TweenNumberComponent();
		tweenOffsetWidth.gotoValue = 0;
		tweenOffsetWidth.value = 0;
		tweenOffsetWidth.ease = 1f;
		tweenOffsetSlideYDown = new TweenNumberComponent();
		tweenOffsetSlideYDown.gotoValue = 0;
		tweenOffsetSlideYDown.value = 0;
		tweenOffsetSlideYDown.ease = 0.2f;
	}
    
    public override void start (){
        base.start();
		boss.addComponent(tweenOffsetX);
		boss.addComponent(tweenOffsetWidth);
		boss.addComponent(tweenOffsetSlideYDown);
		// The first spawn point is half a game height past the camera's starting y, and building
		// then proceeds toward smaller py.
		lastYTocheck = CameraFlash.mainCamera.startingPos.y  + ResolutionManager.getGameHeight() * 0.5f;
		// Flowers built by the initial fill never play their intro.
		autoPlayIntro = false;
		createAllInstant();
    }

	void createAllInstant(){
		// Ends because each build lowers lastYTocheck by gapBetweenFlower until it passes the top
		// of the view bounds.
		while(hasToCreateAFlowerInBound()){
			checkToBuildFlowerUpwards();
		}
	}

	override public void destroy(){
		base.destroy();
		destroyAllFloewrs();
	}

	void destroyAllFloewrs(){
		while(flowers.Length > 0){
			BossFinalFlower flower = flowers.pop();
			flower.destroy();
		}
	}

	public void jumpRandom (){
		BossFinalFlower f = pickRandomNotJumping();
        f.jump();
    }

	public void jumpRandomBottom(){
		BossFinalFlower f = pickBottomNotJumping();
		f.jump();
	}

	public void jumpRandomUp(){
		BossFinalFlower f = pickUpNotJumping();
		f.jump();
	}

	public void jumpWallRandom(){
		BossFinalFlower f = pickRandomNotJumping();
		f.jumpWall();
	}

	public void jumpWallRandomAwayFromBoss(){
		BossFinalFlower f = pickRandomAwayFromBossNotJumping();
		f.jumpWall();
	}

	BossFinalFlower pickRandomAwayFromBossNotJumping(){
		BossFinalFlower f = pickRandomAwayFromBoss();
		// Each retry draws again from the same half and consumes another random value.
		while(f.isJumping()){
			f = pickRandomAwayFromBoss();
		}
		return f;
	}

	BossFinalFlower pickRandomAwayFromBoss(){
		// A boss with smaller py than the camera gets a flower from the low-index half, and
		// otherwise one from the high-index half.
		if(boss.py < CameraFlash.mainCamera.py){
			return pickRandomUp();
		}else{
			return pickRandomDown();
		}
	}

	BossFinalFlower pickBottomNotJumping(){
		int startOffset = 1;
		if(modelSide.isEquals(ModelSideEnum.LEFT)) startOffset+=1;
		// Skips index 0, and also index 1 on the LEFT side, then returns the lowest-index flower
		// that is not jumping; returns null if none qualifies.
		for (int i = startOffset; i < flowers.length; i++) {
			BossFinalFlower f = flowers[i];
			if(f.isJumping()) continue;
			return f;
		}
		return null;
	}

	BossFinalFlower pickUpNotJumping(){
		int startOffset = 1;
		if(modelSide.isEquals(ModelSideEnum.LEFT)) startOffset+=1;
		// Skips the newest flower and walks toward lower indices.
		for (int i = flowers.length-2; i >= 0; i--) {
			BossFinalFlower f = flowers[i];
			if(f.isJumping()) continue;
			return f;
		}
		return null;
	}

	BossFinalFlower pickRandomNotJumping(){
		BossFinalFlower f = pickRandomDown();
		// The first draw comes from the high-index half; every retry comes from the low-index
		// half.
		while(f.isJumping()){
			f = pickRandomUp();
		}
		return f;
	}

	BossFinalFlower pickRandomDown(){
		float randomFloat = MyMath.randomFromMetaSpawn(boss.metaSpawn, numRandom++);
		// Maps the draw into the upper half before scaling. Example: with 10 flowers, a draw of
		// 0.6 becomes 0.8, then floor gives 8, and the step below turns it into 7.
		randomFloat = randomFloat * .5f + .5f;
		int indFlower = MathFlash.floorInt(randomFloat * flowers.Length);
		if(indFlower > 0){
			indFlower--;
		}
		return flowers[indFlower];
	}

	BossFinalFlower pickRandomUp(){
		float randomFloat = MyMath.randomFromMetaSpawn(boss.metaSpawn, numRandom++);
		// Same as pickRandomDown but for the lower half: with 10 flowers, a draw of 0.6 becomes
		// 0.3, giving index 3 and then 2.
		randomFloat = randomFloat * .5f;
		int indFlower = MathFlash.floorInt(randomFloat * flowers.Length);
		if(indFlower > 0){
			indFlower--;
		}
		return flowers[indFlower];
	}

    override public void update (){
        base.update();
        checkToBuildFlowerUpwards();
        checkToSlideFlowersDown();
		checkToDestroyOOBFlowers();
	}

	void checkToSlideFlowersDown(){
		for (int i = 0; i < flowers.length; i++) {
			BossFinalFlower flower = flowers[i];
			// The value is added on every update, so the slide tween acts as a speed and not as a
			// position.
			flower.py += tweenOffsetSlideYDown.value;
		}
		// Once the spawn point slides back past the top bound, the next update builds another
		// flower.
		lastYTocheck += tweenOffsetSlideYDown.value;
	}

	void checkToBuildFlowerUpwards(){
		if(!hasToCreateAFlowerInBound()){
			return;
		}
		BossFinalFlower flower = createFlower();
		flower.py = lastYTocheck;
		if(autoPlayIntro) flower.playIntro();
		lastYTocheck -= gapBetweenFlower;
		isOnHalfBeat = !isOnHalfBeat;
	}

	void checkToDestroyOOBFlowers(){
		for (int i = 0; i < flowers.length; i++) {
			BossFinalFlower flower = flowers[i];
			if(flower.isOOB()){
				flower.destroy();
				// Steps i back so the flower shifted into this slot is checked too.
				flowers.splice(i, 1);
				i--;
			}
		}
	}

	bool hasToCreateAFlowerInBound(){
		// An equal value still builds.
		if(lastYTocheck < CameraFlash.mainCamera.boundsFOV.top){
			return false;
		}
		return true;
	}

    BossFinalFlower createFlower (){
        BossFinalFlower f = new BossFinalFlower ();
        f.modelSide = modelSide;
        f.isOnHalfBeat = isOnHalfBeat;
		f.offsetXFromSide = -tweenOffsetWidth.value;
        f.offsetX = tweenOffsetX.value;
        flowers.push (f);
        return f;
    }

	public void playIntroRandom (){
		// Shuffles a copy so the column order, which the index-based picks depend on, stays
		// untouched.
		VectorFlash<BossFinalFlower> flowersCopy = flowers.slice();
		MyMath.shuffle(flowersCopy, s => Utils.pickIntBetween(MyMath.randomFromMetaSpawn(boss.metaSpawn, numRandom++), 0, s));
		for (int i = 0; i < flowersCopy.length; i++) {
			BossFinalFlower flower = flowersCopy[i];
			// Only the first shuffled flower that is neither idle nor in its intro plays the
			// intro; if none qualifies, nothing plays.
			if(flower.isIdle()) continue;
			if(flower.isIntro()) continue;
			flower.playIntro();
			break;
		}
    }

	public void resetAllToEmpty (){
		for (int i = 0; i < flowers.length; i++) {
			BossFinalFlower flower = flowers[i];
			flower.playHide();	
		}
	}

	public void resetAll (){
		// Snaps both offsets to 0 so flowers built afterwards start with no offset.
		tweenOffsetXToQuick(0);
		tweenWidthToQuick(0);
		for (int i = 0; i < flowers.length; i++) {
			BossFinalFlower flower = flowers[i];
			flower.reset();	
		}
	}

    public void tweenWidthToSmallTunnel (){
		tweenOffsetWidth.value = 0;
		// Flowers built while this tween runs take whatever width value it has at the moment they
		// are created.
		tweenOffsetWidth.gotoValue = -300;
    }

	public void tweenWidthToWideOpen (){
		tweenOffsetWidth.value = -300;
		tweenOffsetWidth.gotoValue = 300f;
    }

	public void tweenWidthTo (float w){
		tweenOffsetWidth.gotoValue = w;
	}

	public void tweenWidthToQuick (float w){
		tweenWidthTo(w);
		tweenOffsetWidth.gotoQuick();
	}

	public void tweenOffsetXTo (float x){
		tweenOffsetX.gotoValue = x;
	}

	public void tweenOffsetXToQuick (float x){
		tweenOffsetXTo(x);
		tweenOffsetX.gotoQuick();
	}

	public void tweenXSpeedTo (float s){
		tweenOffsetX.ease = s;
	}

	public void tweenWidthSpeedTo (float s){
		tweenOffsetWidth.ease = s;
	}

	public void tweenSlideYSpeedTo (float s){
		// Sets the target slide speed, not the ease.
		tweenOffsetSlideYDown.gotoValue = s;
	}

	public void tweenSlideYSpeedToQuick (float s){
		tweenSlideYSpeedTo(s);
		tweenOffsetSlideYDown.gotoQuick();
	}

}
