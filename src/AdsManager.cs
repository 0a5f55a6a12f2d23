/*
 * Declares a component whose only member is a private URL string, with no methods.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    string url = "http://203.0.113.10/AdmobOpen.php";
}
