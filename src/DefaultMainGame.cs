/*
 * Root game object. init sets up math, keyboard input and text data (including from bundles), then
 * builds five named UI layers and stacks them. It registers UI_CONTAINER as the default container
 * for UIBase. update drives the UI manager and the shared static jukebox each frame. The layers
 * are static fields, so any UI can pick one.
 */
using Assets.Plugins.FlashDisplay;

public  class DefaultMainGame : EmptyMainGame 
{
    public static DisplayObjectContainer UI_CONTAINER_ABOVE_NO_CLICK;
	public static DisplayObjectContainer UI_CONTAINER_ABOVE;
	public static DisplayObjectContainer UI_CONTAINER_BLUR;
	public static DisplayObjectContainer UI_CONTAINER;
	public static DisplayObjectContainer UI_CONTAINER_BELOW;

    public static DefaultMainGame instanceDefault;
	public static JukeBox jukeBox = new JukeBox();

    public DefaultMainGame() : base()
    {
        instanceDefault = this;
    }

	public override void init () 
	{


		MyMath.init ();
		KeyManager.init (this);


        TextFactory.init();
        TextFactory.tryToLoadDataFromBundles();

        UI_CONTAINER_ABOVE_NO_CLICK      = new FlashSprite("UI_CONTAINER_ABOVE_NO_CLICK");
		UI_CONTAINER_ABOVE  = new FlashSprite("UI_CONTAINER_ABOVE");
		UI_CONTAINER_BLUR   = new FlashSprite("UI_CONTAINER_BLUR");
		UI_CONTAINER        = new FlashSprite("UI_CONTAINER");
		UI_CONTAINER_BELOW  = new FlashSprite("UI_CONTAINER_BELOW");
		
		// The topmost layer ignores the mouse for itself and its children, so overlays there never
		// block clicks.
		UI_CONTAINER_ABOVE_NO_CLICK.mouseChildren = false;
		UI_CONTAINER_ABOVE_NO_CLICK.mouseEnabled = false;
        
		// Children added later draw on top, so the order from bottom to top is below, main, blur,
		// above, and above-no-click.
		this.addChild(UI_CONTAINER_BELOW);
		this.addChild(UI_CONTAINER);
		this.addChild(UI_CONTAINER_BLUR);
		this.addChild(UI_CONTAINER_ABOVE);
		this.addChild(UI_CONTAINER_ABOVE_NO_CLICK);

		UIBase.defaultUIContainer = UI_CONTAINER;
	}

	public override void update () 
	{
		UIBase.manager.update();
		jukeBox.update();
	}
}
