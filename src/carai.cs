/*
 * Component holding a Transform and materials; its Start and Update do nothing.
 */
using UnityEngine;

public class carai : MonoBehaviour
{
public Transform play;
 public Material[] carfarbe;

	public virtual void Start () {
	}
	

	public virtual void Update () {
	}
}
