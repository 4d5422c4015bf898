/*
 * Wraps a checkbox for the hack-the-mainframe option and answers selection questions through a
 * shared button group. The constructor builds and refreshes the checkbox. addFakeBtns registers
 * its button with the group. isHackTheMainFrameSelected matches that button directly, while
 * isFakeBtnSelected treats any other selected button at index 8 or beyond as fake.
 */
using UnityEngine;

public class ViewHackTheMainframe : ViewBase {

	private ViewOptionCheckBox viewOptionHackTheMainFrame;

	private ButtonSelectGroup buttonSelectGroup;

	public VectorFlash<TextInstance> allFakeBtn = new VectorFlash<TextInstance>();
	
	public ViewHackTheMainframe(Actor pActor, DisplayObject pVisual, ButtonSelectGroup pButtonSelect) : base(pActor, pVisual)
	{	
		viewOptionHackTheMainFrame = new ViewOptionCheckBox(this.screen, this.hackTheFrameBtn);
		viewOptionHackTheMainFrame.labelTextInstance = TextFactory.ID_OPTION_HACK_THE_MAINFRAME;
		viewOptionHackTheMainFrame.refresh();


		this.buttonSelectGroup = pButtonSelect;

	}

	public void addFakeBtns() {

		
		this.buttonSelectGroup.addButton(this.viewOptionHackTheMainFrame.visualBtn);


	}


	public bool isFakeBtnSelected() {
		int index = buttonSelectGroup.getSelectedButtonIndex();

        // The checkbox button is excluded first, so it never counts as fake even when its index is
        // 8 or more.
        if (buttonSelectGroup.selectedButton == hackTheFrameBtn) return false;

		if (index >= 8) return true;


		return false;

	}

	public bool isHackTheMainFrameSelected() {
		if (buttonSelectGroup.selectedButton == this.hackTheFrameBtn) return true;
		
		
		return false;

	}

	void addFloatingGlitchEffect(DisplayObject btnVisual) {
	}

	ButtonSelect getFakeBtnVisual(int i) {
		return this.visual.getChildByName("nothingBtn" + i) as ButtonSelect;
	}

	public ViewOptionCheckBox getFakeViewFromBtn(ButtonSelect btn ) {

		return null;
		
	}



	public ButtonSelect hackTheFrameBtn { 
		get { return (ButtonSelect)this.visual.getChildByName("hackTheFrameBtn"); }
	}


}
