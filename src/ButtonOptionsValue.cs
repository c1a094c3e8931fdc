/*
 * Edits an integer option bounded by min and max, through a text field and less/more buttons.
 * Input out of range, or stepping past a bound, calls Options.showWarning and keeps the old value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonOptionsValue : MonoBehaviour {
    public Options iOptions;
    public Text output;
    public InputField input;

    public int min, max, value;

    void Start() {
        input.onEndEdit.AddListener(OnSubmit);
        output.text = string.Empty + value;
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Text that is not a number is ignored. updateValue then rewrites the field with the current
    /// value, so an entry of 99 with max 9 reverts to the value already shown.
    /// </summary>
    void OnSubmit(string str) {
        string data = input.text;
        int i = 0;
        bool isInteger = int.TryParse(data, out i);
        if (isInteger) {
            setValue(i);
        }
        updateValue();
    }

    public void setValue(int num) {
        if (num < min) {
            iOptions.showWarning(min, max);
        }
        else if (num > max) {
            iOptions.showWarning(min, max);
        }
        else {
            value = num;
        }
    }
    public int getValue() {
        return value;
    }
    public void updateValue() {
        input.text = string.Empty + value;
    }

    public void pressLess() {
        if (value > min) {
            value--;
            updateValue();
        }
        else {
            iOptions.showWarning(min, max);
        }
    }

    public void pressMore() {
        if (value < max) {
            value++;
            updateValue();
        }
        else {
            iOptions.showWarning(min, max);
        }
    }
}
