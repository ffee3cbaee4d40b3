/*
 * Starts a game on click: tells CameraTarget to "Play", adds one to the saved "Plays" count,
 * slides Pause in a second later, and after another second swaps VideoPack for Pack1 and destroys
 * the store, stats and main menu. Hited ignores repeat clicks during those two seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Play_btn : MonoBehaviour
{
    public GameObject CameraTarget;
    public GameObject Pause;
    public GameObject Store;
    public GameObject MainMenu;
    public GameObject Stats;
    public GameObject Pack1;
    public GameObject VideoPack;
    private bool Hited;
    private int Plays;

    public Play_btn()
    {
    }

    public virtual void Start()
    {
        Plays = PlayerPrefs.GetInt("Plays", 0);
    }

    public virtual IEnumerator Clicked()
    {
        if (!Hited)
        {
            Hited = true;
            CameraTarget.SendMessage("Play");
            PlayerPrefs.SetInt("Plays", Plays + 1);
            yield return new WaitForSeconds(1);
            Pause.SendMessage("In", 0);
            yield return new WaitForSeconds(1);
            VideoPack.active = false;
            Pack1.active = true;
            Destroy(Store);
            Destroy(Stats);
            Destroy(MainMenu);
            Hited = false;
        }
    }
}
