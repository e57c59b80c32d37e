/*
 * Plain mutable holders for Vector2 pairs; KrzywaB adds two vectors and a float.
 */
using UnityEngine;

public class KrzywaB
{
	public Vector2 P1;
	public Vector2 P2;
	public Vector2 A1;
	public Vector2 A2;
	public float D;
}

public class DwaPunkty
{
	public Vector2 P1;
	public Vector2 P2;
}
