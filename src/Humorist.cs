using UnityEngine;

public class Humorist : MonoBehaviour
{
}
