/*
 * Flashes a UI Graphic by changing only its alpha: it is visible for the first num seconds of each
 * second and hidden for the rest, until stop restores full alpha and halts the cycle.
 */
using UnityEngine;

public class Blink : MonoBehaviour {
    public UnityEngine.UI.Graphic graph;
    public bool nextBlink, stopBlink;
    public float num = 0.5f;

    // Use this for initialization
    void Start() {
        graph = this.gameObject.GetComponent<UnityEngine.UI.Graphic>();
    }

    // Update is called once per frame
    void Update() {
        if (nextBlink && !stopBlink) {
            // Example: with num 0.5, a Time.time of 3.2 gives 0.2, which shows the graphic, and
            // 3.7 gives 0.7, which hides it.
            if (Time.time % 1 < num) {
                show();
            }
            else {
                hide();
            }
        }
    }

    public void blink() {
        nextBlink = true;
        stopBlink = false;
    }
    public void blink(float floatNum) {
        nextBlink = true;
        stopBlink = false;
        num = floatNum;
    }
    public void stop() {
        show();
        stopBlink = true;
    }

    public void show() {
        Color c = graph.color;
        c.a = 1;
        graph.color = c;
    }
    public void hide() {
        Color c = graph.color;
        c.a = 0;
        graph.color = c;
    }
}
