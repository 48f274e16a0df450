using UnityEngine;

public class AdvertisementsScript : MonoBehaviour
{
    public string m_AppId;
    public string m_ApiKey;
    public string m_PlacementId;
    public bool m_SDKStatus = true;
    public bool m_Caching = true;

    AirPushAdHelper m_AirScript = new AirPushAdHelper();
    bool m_AdRequested;

    void Start()
    {
        m_AirScript.SetConfig(m_AppId, m_ApiKey, m_PlacementId, m_SDKStatus, m_Caching);
    }

    void Update()
    {
        // gameover stays true until the next game starts: one ad for each game over
        if (BulletController.gameover && !m_AdRequested)
        {
            m_AdRequested = true;
            print("gt");
            m_AirScript.Start360Ad();
            print("asdf");
        }
    }
}
