/*
 * Empty behaviour with no fields or callbacks of its own.
 */
using UnityEngine;

public class Coffee : MonoBehaviour
{

}
