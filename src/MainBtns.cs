/*
 * Wires four navigation buttons that switch the visible UI by name through the scene's UIControle.
 */
using UnityEngine;
using UnityEngine.UI;
using DORVONIX;

public class MainBtns : MonoBehaviour {
    public Button main_btn;
    public Button bag_btn;
    public Button skill_btn;
    public Button system_btn;
	// Use this for initialization
	void Start () {
        // Looked up once at Start and captured by each listener, so the UIControle must exist by
        // then and stay alive.
        UIControle uIControle = FindObjectOfType<UIControle>();
        main_btn.onClick.AddListener(() => uIControle.setCurrentUIByName("MainUI"));
        bag_btn.onClick.AddListener(() => uIControle.setCurrentUIByName("bag"));
        skill_btn.onClick.AddListener(() => uIControle.setCurrentUIByName("skill"));
        system_btn.onClick.AddListener(() => uIControle.setCurrentUIByName("system"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
