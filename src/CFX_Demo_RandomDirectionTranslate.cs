/*
 * Each frame moves the object locally along a direction fixed at start, plus gravity if enabled.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
    public bool gravity = false;
    private Vector3 dir;
    public float speed = 30f;
    public Vector3 baseDir = Vector3.zero;
    public Vector3 axis = Vector3.forward;

    // Use this for initialization
    void Start()
    {
        // Components lie in 0..360, so the normalized vector has no negative part; axis masks it
        // and baseDir offsets it.
        dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)).normalized;
        dir.Scale(axis);
        dir = dir + baseDir;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(dir * speed * Time.deltaTime);
        if(gravity) transform.Translate(Physics.gravity * Time.deltaTime);
    }
}
