/*
 * Keeps one shared value for a set of mutually exclusive option buttons. When a
 * ButtonOptionsSelect is pressed, it first resets every button in the group and then writes its
 * own value here. All the getters return that same value. The show methods select a button from a
 * code: 1 and -1 map to the first and second buttons, and levels 1 to 3 map to the first three.
 * Any other code leaves the selection unchanged.
 */
using UnityEngine;

public class ButtonOptionsGroup : MonoBehaviour {
    public Options iOptions;
    public ButtonOptionsSelect[] buttonGroup;
    public Color unselectColor;
    public int value;

    void Start() {
        startup();
    }

    public void startup() {
        iOptions = GetComponentInParent<Options>();
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Re-enables every button and sets its label to the unselected colour, so that the pressed
    /// button can then be marked as the only selection.
    /// </summary>
    public void reset() {
        for (int i = 0; i < buttonGroup.Length; i++) {
            buttonGroup[i].buttonName.color = unselectColor;
            buttonGroup[i].buttonSelect.interactable = true;
        }
    }

    /// <summary>
    /// Every getter returns the same field; which option it stands for depends only on the group it
    /// is called on.
    /// </summary>
    public int getFirstMove() {
        return value;
    }
    public void showFirstMove(int num) {
        switch (num) {
        case 1:
            buttonGroup[0].pressSelect();
            break;
        case -1:
            buttonGroup[1].pressSelect();
            break;
        }
    }

    public int getPlayerO() {
        return value;
    }
    public void showPlayerO(int num) {
        switch (num) {
        case 1:
            buttonGroup[0].pressSelect();
            break;
        case -1:
            buttonGroup[1].pressSelect();
            break;
        }
    }

    public int getPlayerX() {
        return value;
    }
    public void showPlayerX(int num) {
        switch (num) {
        case 1:
            buttonGroup[0].pressSelect();
            break;
        case -1:
            buttonGroup[1].pressSelect();
            break;
        }
    }

    public int getComputerOLvl() {
        return value;
    }
    public void showComputerOLvl(int num) {
        switch (num) {
        case 1:
            buttonGroup[0].pressSelect();
            break;
        case 2:
            buttonGroup[1].pressSelect();
            break;
        case 3:
            buttonGroup[2].pressSelect();
            break;
        }
    }

    public int getComputerXLvl() {
        return value;
    }
    public void showComputerXLvl(int num) {
        switch (num) {
        case 1:
            buttonGroup[0].pressSelect();
            break;
        case 2:
            buttonGroup[1].pressSelect();
            break;
        case 3:
            buttonGroup[2].pressSelect();
            break;
        }
    }
}
