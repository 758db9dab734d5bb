using UnityEngine;


public class Exit : MonoBehaviour
{
    public Exit()
    {

    }

    void Start()
    {
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {

    }

}
