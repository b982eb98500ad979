/*
 * On Awake, keeps the latest Menu in the static menu field; at Start, signs in and sets signedIn
 * only on success.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class Menu : MonoBehaviour
{
    public static Menu menu;

    public bool signedIn;

    void Awake()
    {
        menu = this;
    }

    void Start()
    {
        //SIGN IN TO GOOGLE PLAY GAMES
        PlayGamesPlatform.Instance.Authenticate(status =>
        {
            signedIn = status == SignInStatus.Success;
        });
    }
}
