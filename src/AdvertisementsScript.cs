using UnityEngine;

public class AdvertisementsScript : MonoBehaviour
{
    public string m_AppId;
    public string m_ApiKey;
    public string m_PlacementId;
    public bool m_SDKStatus = true;
    public bool m_Caching = true;

    AirPushAdHelper m_AirScript = new AirPushAdHelper();

    void Start()
    {
        m_AirScript.SetConfig(m_AppId, m_ApiKey, m_PlacementId, m_SDKStatus, m_Caching);
    }

    void Update()
    {
        // gameover stays true until a BulletController's Start clears it, so this requests the ad
        // on every frame after the game ends.
        if (BulletController.gameover)
        {
            print("gt");
            m_AirScript.Start360Ad();
            print("asdf");
        }
    }
}
