/*
 * Shrinks the object by one unit on every axis each frame while its x scale is positive, then
 * snaps all three axes to zero once x drops below zero; Start leaves the object deactivated.
 */
using UnityEngine;

public class FailAn : MonoBehaviour {

public float speed;

public void Start () {
gameObject.SetActiveRecursively(true);
gameObject.SetActiveRecursively(false);
}

public void Update () {

if(transform.localScale.x > 0)transform.localScale = transform.localScale + new Vector3(-1,-1,-1);
// E.g. x at 2.5 goes to 1.5, 0.5, then -0.5, and this branch then zeroes x, y and z.
if(transform.localScale.x < 0){
        Vector3 scaleX = transform.localScale;
        scaleX.x = 0;
        transform.localScale = scaleX;
        Vector3 scaleY = transform.localScale;
        scaleY.y = 0;
        transform.localScale = scaleY;
        Vector3 scaleZ = transform.localScale;
        scaleZ.z = 0;
        transform.localScale = scaleZ;}

}
}
