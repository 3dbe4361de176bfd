/*
 * Shows the object named "Rear Mirror" only while the assigned car controller can reverse and its
 * direction is -1, rechecked on every OnGUI call.
 */
using UnityEngine;

public class MirrorControl : MonoBehaviour
{
    public GameObject BackMirror;
    public RCC_CarControllerV3 controller;
    void Start()
    {
        BackMirror = GameObject.Find("Rear Mirror");
        BackMirror.SetActive(false);   
    }
    void Update()
    {
        
    }
    void OnGUI()
    {
        if (controller.canGoReverseNow && controller.direction == -1)
            BackMirror.SetActive(true);

        else
            BackMirror.SetActive(false);
    }
}
