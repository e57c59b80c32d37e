/*
 * Serializable pairing of a 2D point with a boolean flag.
 */
using UnityEngine;
using System;
[System.Serializable]
public class PunktyCLR
{
    public Vector2 pkt;
    public bool clr;
}
