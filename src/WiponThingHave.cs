/*
 * Holds one static counter, separate from AllScore.Fanaric.
 */
using UnityEngine;
using System;


[Serializable]
public class WiponThingHave : MonoBehaviour {

    public static int Fanaric;

}
