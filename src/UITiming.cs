/*
 * Declares an empty MonoBehaviour named UITiming with no members.
 */
using UnityEngine;

public class UITiming : MonoBehaviour {
}
