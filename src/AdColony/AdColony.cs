/*
 * Enums shared by the AdColony namespace: ad zone kinds, demographic metadata values, screen
 * orientation, in-app purchase engagement style, and push-service notification and status codes.
 */
using System;
using UnityEngine;
using AdColony;

namespace AdColony
{
	public enum AdZoneType
	{
		AdColonyZoneTypeInterstitial,
		AdColonyZoneTypeBanner,
		AdColonyZoneTypeNative
	}

	public enum AdMetadataGenderType
	{
		Unknown,
		Male,
		Female	
	}
	
	public enum AdMetadataMaritalStatusType
	{
		Unknown,
		Single,
		Married
	}

	public enum AdMetadataEducationLevelType
	{
		Unknown,
		GradeSchool,
		SomeHighSchool,
		HighSchool,
		SomeCollege,
		AssociateDegree,
		BachelorDegree,
		GraduateDegree
	}

	public enum AdOrientationType
	{
		AdColonyOrientationPortrait,
		AdColonyOrientationLandscape,
		AdColonyOrientationAll
	}

	public enum AdsIAPEngagementType
	{
		AdColonyIAPEngagementEndCard,
		AdColonyIAPEngagementOverlay
	}

	/// <summary>
	/// The two notification enums are bit flags, so values combine with bitwise OR; for example,
	/// Badge | Alert is 5, and None (0) means no bits are set.
	/// </summary>
	[Flags]
	public enum PubServicesPushNotificationType
	{
		None  = 0,
		Badge = 1 << 0,
		Sound = 1 << 1,
		Alert = 1 << 2
	}
		
	[Flags]
	public enum PubServicesNotificationType
	{
		None = 0,
		Toast = 1 << 0,
		Modal = 1 << 1
	}
	
	public enum PubServicesStatusType
	{
		Unknown = 0,
		Unavailable,
		Connecting,
		Available,
		Invisible,
		Maintenance,
		Disabled,
		Banned
	}
}
