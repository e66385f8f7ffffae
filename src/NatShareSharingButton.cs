using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The camera screen's share button: shares a picture of the photo (portrait, player and company names) and its
// hashtag through the device's share sheet, and leaves camera mode.
public class NatShareSharingButton : MonoBehaviour
{
    public void Share()
    {
        List<string> picture = new List<string>();
        Capture(MenuManager.Instance.Photo.transform, picture);
        Capture(MenuManager.Instance.Hashtag.transform, picture);
        ShareSheet.Share(string.Join(" | ", picture));
    }

    // What an object and its children show: texts and image sprites.
    void Capture(Transform shown, List<string> picture)
    {
        if (!shown.gameObject.activeInHierarchy)
        {
            return;
        }
        Text text = shown.GetComponent<Text>();
        if (text != null && text.text != "")
        {
            picture.Add(text.text);
        }
        Image image = shown.GetComponent<Image>();
        if (image != null && image.sprite != null)
        {
            picture.Add(image.sprite.name);
        }
        for (int i = 0; i < shown.childCount; i++)
        {
            Capture(shown.GetChild(i), picture);
        }
    }

    public void InActiveCameraMode()
    {
        MenuManager.Instance.Camera.SetActive(false);
    }
}
