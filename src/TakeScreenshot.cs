/*
 * On Return, saves a screenshot under the first unused screenshotN.png name at six times the
 * screen resolution.
 */
using UnityEngine;

public class TakeScreenshot : MonoBehaviour
{
    int screenshotCount = 0;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            string name;
            // Numbering resumes from the last count and skips names of files already on disk.
            do
            {
                screenshotCount++;
                name = "screenshot" + screenshotCount +".png";
            }
            while (System.IO.File.Exists(name));
            Application.CaptureScreenshot(name, 6);
           
        }
    }
}
