/*
 * Empty component: it declares no members, so adding it has no effect.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class ReklamBanner : MonoBehaviour
{
}
