// Stands in for the engine's ButtonSelectGroup: the buttons of a menu in order and the selected one; the menus move the selection through it (next, previous, by index).
public class ButtonSelectGroup {
	VectorFlash<ButtonSelect> buttons = new VectorFlash<ButtonSelect>();
	public ButtonSelect selectedButton;

	public ButtonSelectGroup() {
	}

	public int Length {
		get { return buttons.Count; }
	}

	public void addButton(ButtonSelect b) {
		if (!buttons.Contains(b)) buttons.Add(b);
	}

	public void removeButton(ButtonSelect b) {
		buttons.Remove(b);
		if (selectedButton == b) {
			b.deselect();
			selectedButton = null;
		}
	}

	public void clear() {
		deselect();
		buttons.Clear();
	}

	public ButtonSelect getButton(int index) {
		if (index < 0 || index >= buttons.Count) return null;
		return buttons[index];
	}

	public int getButtonIndex(ButtonSelect b) {
		return buttons.IndexOf(b);
	}

	public int getSelectedButtonIndex() {
		if (selectedButton == null) return -1;
		return buttons.IndexOf(selectedButton);
	}

	public void selectButton(ButtonSelect b) {
		if (selectedButton != null && selectedButton != b) selectedButton.deselect();
		selectedButton = b;
		if (b != null) b.select();
	}

	public void selectButtonFromIndex(int index) {
		selectButton(getButton(index));
	}

	// Moves the selection by mod buttons, going round at either end; with none selected, +1 gives the first and -1 the last.
	public void selectMod(int mod) {
		if (buttons.Count == 0) return;
		int index = getSelectedButtonIndex();
		if (index == -1) index = mod > 0 ? -1 : buttons.Count;
		index = ((index + mod) % buttons.Count + buttons.Count) % buttons.Count;
		selectButtonFromIndex(index);
	}

	public void selectNext() {
		selectMod(1);
	}

	public void selectPrev() {
		selectMod(-1);
	}

	public void deselect() {
		if (selectedButton != null) selectedButton.deselect();
		selectedButton = null;
	}

	public bool isFirstBtnSelected() {
		return selectedButton != null && getSelectedButtonIndex() == 0;
	}

	public bool isLastBtnSelected() {
		return selectedButton != null && getSelectedButtonIndex() == buttons.Count - 1;
	}
}
