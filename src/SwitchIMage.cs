/*
 * Turns a button into a sprite cycle: each click moves the Image to the next sprite in the list,
 * wrapping to the first. isTrue reports whether the current sprite sits past index 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SwitchIMage : MonoBehaviour {
    public List<Sprite> sprites;
    // Use this for initialization
    void Start () {
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            int index = sprites.IndexOf(btn.GetComponent<Image>().sprite);
            index++;
            // With two sprites, index 1 becomes 2 and wraps to 0. A sprite not in the list gives
            // -1, which steps to 0.
            if (index > sprites.Count - 1)
                index = 0;
            btn.GetComponent<Image>().sprite = sprites[index];
        });
	}
    public bool isTrue
    {
        get
        {
            Button btn = GetComponent<Button>();
            // Returns false for the first sprite or for one not in the list.
            return sprites.IndexOf(btn.GetComponent<Image>().sprite)>0;
        }
    }
	// Update is called once per frame
	void Update () {

	}
}
