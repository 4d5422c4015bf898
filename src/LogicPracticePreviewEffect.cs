/// <summary>
/// Practice-screen preview that forwards each big preview beat to the UI's onBeat. Small and medium
/// beats go to empty handlers.
/// </summary>
public class LogicPracticePreviewEffect : LogicSpawnCreatorPreview
{


	UI_Practice ui;

	public LogicPracticePreviewEffect(UI_Practice pUi){
		ui = pUi;
		callbackOnBig = new Callback (onBigBeat);
		callbackOnMedium = new Callback (onBigMedium);
		callbackOnSmall = new Callback (onBigSmall);
	}

	void onBigSmall(){
	}

	void onBigMedium(){

	}

	void onBigBeat(){
		ui.onBeat ();
	}
}
