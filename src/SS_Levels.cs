/*
 * Names each child button Level1, Level2 and so on in hierarchy order, writes that name into its
 * first child's Text, and links each button to the one before it as its PreviousLevel, so that
 * completing one level unlocks the next.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SS_Levels : MonoBehaviour {
    public List<Transform> childs =new List<Transform>();

    void Awake()
    {
        foreach (Transform child in transform)
        {
            childs.Add(child);
        }


       for (int i = 0; i < childs.Count; i++)
        {
            
            childs[i].name = "Level" + (i+1);
            childs[i].GetChild(0).GetComponent<Text>().text = childs[i].name;

        }

        // Starts at 1 because the first button has no predecessor.
        for (int i = 1; i < childs.Count; i++)
        {
            childs[i].GetComponent<SS_LevelUnlock>().PreviousLevel = childs[i-1].gameObject;

        }
    }
	
    void Update () {
	
    }
}
