/*
 * Gives lazy access to HallManager_100003300. On first use, Instance searches the scene with
 * FindObjectOfType and caches the component, and it searches again on later calls while none is
 * found. m_HallUIManager forwards to HallUIManager_100003300.Instance.
 */
using UnityEngine;
using System.Net.Sockets;
using Library_100003300;
using Define_100003300;
using GameDefine_100003300;
using LitJson;

public partial class HallManager_100003300 : CommonBase_100003300
{
    HallUIManager_100003300 m_HallUIManager
    {
        get
        {
            return HallUIManager_100003300.Instance;
        }
    }

    static HallManager_100003300 myInstance;
    public static HallManager_100003300 Instance
    {
        get
        {
            if (HallManager_100003300.myInstance == null)
            {
                HallManager_100003300.myInstance = (FindObjectOfType(typeof(HallManager_100003300)) as HallManager_100003300);
            }

            return HallManager_100003300.myInstance;
        }
    }
}
