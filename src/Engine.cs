/*
 * Keeps the remaining ball count in BallsText and re-parses that text before spending a ball, so
 * the displayed number is the count that matters. MakeBall spends one ball and clones ModelBall at
 * Ball's pose under this object, or sends "Finish" to CameraTarget when none are left;
 * FirstMakeBall adds one first so the opening ball is free. RestartObstacles resets Bonus after a
 * second and restarts every obstacle.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Engine : MonoBehaviour
{
    public GameObject Ball;
    public GameObject ModelBall;
    public float Speed = 1;
    public int Balls = 3;
    public TextMesh BallsText;
    public GameObject TestBall;
    public GameObject CameraTarget;
    public iTween.EaseType Type;
    public Rigidbody rb;
    public GameObject[] Obstacles;

    private GameObject Bonus;
    private GameObject NewBall;

    public virtual void Start()
    {
        Balls = UnityBuiltins.parseInt(BallsText.text);
        Bonus = GameObject.Find("Bonus");
    }

    public virtual void MakeBall()
    {
        Balls = UnityBuiltins.parseInt(BallsText.text);
        if (Balls > 0)
        {
            Balls -= 1;
            BallsText.text = Balls.ToString();
            BallsText.SendMessage("Pop", SendMessageOptions.DontRequireReceiver);
            CloneBall();
        }
        else
        {
            Finish();
        }
    }

    public virtual void FirstMakeBall()
    {
        Balls = UnityBuiltins.parseInt(BallsText.text);
        // Example: text "3" becomes 4 here, then MakeBall spends one, shows 3 again and spawns a
        // ball.
        Balls += 1;
        BallsText.text = Balls.ToString();
        MakeBall();
    }

    public virtual void Finish()
    {
        CameraTarget.SendMessage("Finish");
    }

    public virtual void RecupBall(int Value)
    {
        // Adds to the field without re-reading the text, so it relies on Balls already matching
        // it.
        Balls += Value;
        BallsText.text = Balls.ToString();
    }

    public virtual void CloneBall()
    {
        NewBall = (GameObject)Instantiate(ModelBall, Ball.gameObject.transform.position, Ball.transform.rotation);
        NewBall.transform.parent = transform;
        NewBall.active = true;
    }

    public virtual IEnumerator RestartObstacles()
    {
        yield return new WaitForSeconds(1);
        Bonus.SendMessage("Reset");
        for (int i = 0; i < Obstacles.Length; i++)
        {
            Obstacles[i].SendMessage("Restart");
        }
    }

    public virtual void RestartObstacles2()
    {
        for (int i = 0; i < Obstacles.Length; i++)
        {
            Obstacles[i].SendMessage("Restart");
        }
    }

    public virtual void AddBall()
    {
        // The net effect is two more balls plus one spawned: 0 becomes 3, then 2 after MakeBall.
        RecupBall(3);
        MakeBall();
    }
}
