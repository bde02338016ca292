/*
 * Empty MonoBehaviour: it has no fields or methods, so it adds no behavior.
 */
using UnityEngine;

public class JoystickAnimacionScript : MonoBehaviour
{

}
