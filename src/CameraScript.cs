/*
 * While StatusC reports fighting, shows cam and eases it toward LastPos facing this object; once
 * dead is set, it snaps back to firstPos and is hidden.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {
    public GameObject cam, firstPos, LastPos;
    StatusC stat;

    public bool dead;

    private void Start() {
        stat = FindObjectOfType<StatusC>();
    }
    void Update () {
        if (stat.Fighting) {
            cam.SetActive(true);
            cam.transform.position = Vector3.Lerp(cam.transform.position, LastPos.transform.position, Time.deltaTime * 5);
            cam.transform.LookAt(gameObject.transform.position);
        }
        // This runs after the fighting block, so dead wins for the frame when both are true.
        if (dead) {
            cam.transform.position = firstPos.transform.position;
            cam.SetActive(false);
        }
    }
}
