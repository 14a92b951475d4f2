// A plain stand-in for the asset store's car controller, which can't be had here: the stops only switch it on and off,
// so it holds nothing but the enabled flag that every behaviour has. The host moves the bus itself.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
}
