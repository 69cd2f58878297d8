/*
 * Unity component that only holds public color and vector arrays, with no behaviour of its own.
 */
using UnityEngine;

public class StructBehaviour : MonoBehaviour
{
  public Color[] colorList;
  public Vector3[] VectorList;
}
