/*
 * Reads the device model name from Unity's SystemInfo, stores it in a static field shared by all
 * instances, and returns it; both getters behave the same on every platform.
 */
using UnityEngine;


public class DeviceInfo : MonoBehaviour
{

	public bool simulate3G;
	public bool simulate4G;
	public bool simulateIPad;
	public bool simulate5G;
	public static int deviceGeneration_iPad = 1;
	public static int deviceGeneration_3G = 3;
	public static int deviceGeneration_4G = 4;
	public static int deviceGeneration_5G = 5;
	/// <summary>
	/// Stays null until one of the getters runs.
	/// </summary>
	public static string deviceModel;
	
	
		public	string getDeviceModelAndroid()
		{
			deviceModel=SystemInfo.deviceModel;
			return  deviceModel;
		}
		public	string getDeviceModel()
		{
			deviceModel=SystemInfo.deviceModel;
			return  deviceModel;
		}
	
}
