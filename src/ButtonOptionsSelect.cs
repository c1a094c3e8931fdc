/*
 * One button in a ButtonOptionsGroup: pressing it resets the group, then disables itself, colours
 * its label and stores its value as the group's value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonOptionsSelect : MonoBehaviour {
    public ButtonOptionsGroup buttonGroup;
    public Button buttonSelect;
    public Text buttonName;

    public Color customColor;

    public int value;

    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public void pressSelect() {
        buttonGroup.reset();
        buttonSelect.interactable = false;
        buttonName.color = customColor;
        buttonGroup.value = value;
    }
}
