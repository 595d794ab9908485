// Stand-in for 2D Toolkit: a text shown in the scene.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}
