using UnityEngine;
using UnityEngine.Android;

/// <summary>
/// The chapter screen's script: its popups, which the back key closes one at a time, and the permission
/// popup shown until the device grants the permission. The banner shows whenever the screen is back in
/// front.
/// </summary>
public class ChapterSelect : MonoBehaviour
{
	public static ChapterSelect _inst;
	public GameObject updatePanel;
	public GameObject noInternetPopup;
	public GameObject bluePrintsLockedPanel;
	public GameObject FreeDriveLockedPopUp;
	public GameObject FreeDriveUnLockedPopUp;
	public GameObject permissionPopup;

	public void OnEnable()
	{
		_inst = this;
		MoPub.showBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, true);
	}

	void Start()
	{
		permissionPopup.SetActive(!Permission.HasUserAuthorizedPermission(Permission.ExternalStorageWrite));
	}

	public void RequestPermission()
	{
		permissionPopup.SetActive(false);
		Permission.RequestUserPermission(Permission.ExternalStorageWrite);
	}
}
