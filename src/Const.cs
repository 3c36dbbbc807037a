/*
 * Holds ad network identifiers as compile-time string constants: an iOS set, then an Android set,
 * each with PID, MID, banner and interstitial values for one network and banner and interstitial
 * IDs for the other.
 */
using UnityEngine;

/// <summary>
/// Reading them needs no instance, and const values are copied into callers at compile time, so a
/// change takes effect only after rebuilding.
/// </summary>
public class Const : MonoBehaviour
{
    public const string IMOBILE_IOS_PID = "YOUR_IMOBILE_IOS_PID";
    public const string IMOBILE_IOS_MID = "YOUR_IMOBILE_IOS_MID";
    public const string IMOBILE_IOS_BANNER_SID = "YOUR_IMOBILE_IOS_BANNER_SID";
    public const string IMOBILE_IOS_INTERSTITIAL_SID = "YOUR_IMOBILE_IOS_INTERSTITIAL_SID";
    public const string ADMOB_IOS_BANNER_ID = "YOUR_ADMOB_IOS_BANNER_ID";
    public const string ADMOB_IOS_INTER_ID = "YOUR_ADMOB_IOS_INTER_ID";
    //i-mobile IDs for android
    public const string IMOBILE_ANDROID_PID = "YOUR_IMOBILE_ANDROID_PID";
    public const string IMOBILE_ANDROID_MID = "YOUR_IMOBILE_ANDROID_MID";
    public const string IMOBILE_ANDROID_BANNER_SID = "YOUR_IMOBILE_ANDROID_BANNER_SID";
    public const string IMOBILE_ANDROID_INTERSTITIAL_SID = "YOUR_IMOBILE_ANDROID_INTERSTITIAL_SID";
    //Admob IDs for android
    public const string ADMOB_ANDROID_BANNER_ID = "YOUR_ADMOB_ANDROID_BANNER_ID";
    public const string ADMOB_ANDROID_INTER_ID = "YOUR_ADMOB_ANDROID_INTER_ID";
}
