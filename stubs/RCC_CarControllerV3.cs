// Stand-in for the car controller of an outside car-physics package, which can't be had here.
// It holds only what MirrorControl reads; the host sets them as the car reverses or drives on.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canGoReverseNow;
    public int direction = 1;
}
