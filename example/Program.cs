// The host's part for the title scene, which Unity's player and the scene file would do: it
// creates the scene's objects, steps frames, presses Space once, delivers the close animation's
// event and prints the scene the title loaded (Tutorial on a fresh save, MainMenu after that).
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main()
    {
        new GameObject("Login_Manager").AddComponent<GoogleManager>();

        GameObject changer = new GameObject("SceneChanger");
        changer.AddComponent<SceneChanger>().anim = changer.AddComponent<Animator>();

        GameObject music = new GameObject("BGMManager");
        music.AddComponent<AudioSource>();
        music.AddComponent<BGMManager>().BGM = new[] { new AudioClip(), new AudioClip(), new AudioClip() };

        new GameObject("DataManager").AddComponent<DataManager>();

        GameObject title = new GameObject("Title_Main");
        title.AddComponent<StartSceneManager>().anim = title.AddComponent<Animator>();

        Host.Step();
        Host.Press(KeyCode.Space);
        Host.Step();

        // The close animation ends with its event.
        if (changer.GetComponent<Animator>().GetBool("Close"))
        {
            title.SendMessage("ToNextScene");
        }
        System.Console.WriteLine("Loaded scene: " + SceneManager.GetActiveScene().name);
    }
}
