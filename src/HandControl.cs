/*
 * Moves a UI element to the screen position of a target block every frame, and disables itself at
 * Start when the Tutorial value is 1.
 */
using UnityEngine;

public class HandControl : MonoBehaviour
{
    public Transform block;
    private Camera cam;

    private void Start()
    {
        if (PlayerPrefs.GetInt("Tutorial") == 1)
        {
            gameObject.SetActive(false);
        }
        cam = Camera.main;
    }

    private void Update()
    {
        Handler();
    }

    private void Handler()
    {
        // With no target the element stays where it last was.
        if (block != null)
        {
            transform.position = cam.WorldToScreenPoint(block.position);
        }
    }
}
