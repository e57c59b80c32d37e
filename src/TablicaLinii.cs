/*
 * Holds one segment as two endpoints, a colour and two float values, Wielkosc and Nacisk, filled
 * by the constructor.
 */
using UnityEngine;

public class TablicaLinii{
	

	public Vector2 StartPoint;
	public Vector2 EndPoint;
	public float Wielkosc;
	public Color Kolor;
	public float Nacisk;

	public TablicaLinii(Vector2 p1, Vector2 p2, float wielkosc, Color kolor, float nacisk)
	{
		this.StartPoint=p1;
		this.EndPoint=p2;
		this.Wielkosc=wielkosc;
		this.Kolor=kolor;
		this.Nacisk=nacisk;
	}




}
