/*
 * Empty MonoBehaviour whose Start and Update hooks run no code.
 */
using UnityEngine;
using LitJson;

public class TestClient : MonoBehaviour
{
    private void Start()
    {

    }

    private void Update()
    {

    }
}
