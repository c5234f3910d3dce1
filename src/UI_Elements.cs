/*
 * Component whose per-frame Update does nothing.
 */
using UnityEngine;

public class UI_Elements : MonoBehaviour {
public virtual void Update () {
}
}
