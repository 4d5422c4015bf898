/// <summary>
/// A tip holding its text, with a fixed wait value of 4000 and no button.
/// </summary>
internal class ModelTip : ModelBase
{
    private TextInstance text;

    public ModelTip(string id, TextInstance pText)
        : base(id)
    {
        this.text = pText;
    }

    public string getText()
    {
        return this.text.getText();
    }

    public int getTimeToWait()
    {
        return 4000;
    }

    internal bool hasToShowBtn()
    {
        return false;
    }
}
