/*
 * Starts the Unity Analytics SDK with a project ID when Unity calls this component's Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Cloud.Analytics;

public class UnityAnalyticsIntegration : MonoBehaviour {

    // Use this for initialization
    void Start () {

        UnityAnalytics.StartSDK ("YOUR-UNITY-ANALYTICS-PROJECT-ID");
	
	}
	
}
