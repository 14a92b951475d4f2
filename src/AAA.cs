/*
 * After a three-second delay, loads the scene at build index 1.
 */
using UnityEngine;

public class AAA : MonoBehaviour {
    void Start()
    {
        Invoke("Up",3f);
    }

    void Up()
    {
        Application.LoadLevel(1);
        print("At home Banner hide");
    }
}
