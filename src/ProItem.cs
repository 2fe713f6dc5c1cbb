/*
 * Empty component whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class ProItem : MonoBehaviour
{
	void Start()
	{
	}
	
	void Update()
	{
	}
}
