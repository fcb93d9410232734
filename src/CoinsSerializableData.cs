/*
 * Holds one coin amount as a string for serialization.
 */
using System;
using UnityEngine;
using LitJson;

[Serializable]
public class CoinsSerializableData
{
    public string value;
}
