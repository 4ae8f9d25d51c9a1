/*
 * Scene controller for the build-up screen: its back button is wired in Awake, the overridden back
 * handling also loads the previous scene, and GoToLobby loads the lobby scene by its hashed ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildUpSceneManager : BaseScene
{
    public Button BackBtn;

    private void Awake()
    {
        BackBtn.onClick.AddListener(ProcessBackBtn);
    }

    protected override void OnBaseBack()
    {
        base.OnBaseBack();
        LoadPrevScene();
    }

    public void GoToLobby()
    {
        LoadScene(DataConfig.HASH_ID_SCENE[SceneName.LOBBY_SCENE]);
    }
}
