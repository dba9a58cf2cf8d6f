// Stand-in for Photon's networking: a PhotonView on each networked object says whether this
// player made it; PhotonNetwork makes objects from prefabs (Host.Prefab) and removes them
// here, and sends nothing anywhere.
using UnityEngine;

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
    }
}

public class PhotonView : Component
{
    /// <summary>True for what this player made; false on the copy of another player's object.</summary>
    public bool isMine { get; internal set; } = true;
}

public static class PhotonNetwork
{
    static GameObject Prefab(string name) => Host.prefabs.Find(o => o.name == name);

    /// <summary>Makes a copy of the prefab of that name, ours here and another player's copy on theirs.</summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group) =>
        (GameObject)Object.Instantiate(Prefab(prefabName), position, rotation);

    /// <summary>What the game's server does when another player makes an object: a copy here whose views are not ours.</summary>
    public static GameObject InstantiateForOtherPlayer(string prefabName, Vector3 position, Quaternion rotation) =>
        (GameObject)Host.Clone(Prefab(prefabName), position, rotation, false);

    public static void Destroy(GameObject targetGo) => Object.Destroy(targetGo);
}
