using UnityEngine;

/// <summary>
/// The url field is private, so only members of this class can read it.
/// </summary>
public class AdsManager : MonoBehaviour
{
    string url = "http://203.0.113.10/AdmobOpen.php";
}
