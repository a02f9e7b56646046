/*
 * Controls a Google Mobile Ads banner and full-screen interstitial, gated by the stored
 * NoCommercial flag: any nonzero value blocks requests and hides an existing banner. Both ad
 * references are static, so one banner is shared across scenes, and Start decides from IngameBool,
 * TutorialBool and SceneWithBanner whether to create, show or hide it. ShowBanner and
 * ShowFullScreenVideo request an ad first when none exists.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using CodeStage.AntiCheat.ObscuredTypes;

public class MyBannerAds : MonoBehaviour 
{
		
		
		
		/// <summary>
		/// Static so the reference outlives this component; Start reuses it rather than requesting
		/// another.
		/// </summary>
		public static BannerView bannerView;
		
		public InterstitialAd interstitial;
		
		string deviceID;
		
		/// <summary>
		/// Read only in Start; if it was 0 then, HideBanner still hides after a purchase changes
		/// the stored flag mid-scene.
		/// </summary>
		int NoCommercial;
		
		
		public bool SceneWithBanner;
		
		public static InterstitialAd FullScreenVideointerstitial;
		

		
		string android_id;

		public bool IngameBool;

		public bool TutorialBool;
		
		// Use this for initialization
		void Start () 
		{
				
				NoCommercial = ObscuredPrefs.GetInt("NoCommercial");
				
				if (IngameBool==true)
				{
						
						if(NoCommercial==0)
						{
								
								// No banner yet in game: request and show one unless this is a
								// tutorial scene.
								if(bannerView==null)
								{
										
										if(!TutorialBool)
										{
												
												RequestBanner();
												bannerView.Show();
												
										}
										else if(bannerView!=null)
										{
												
												bannerView.Hide();
										}
								}
								
								else
								{
										
										
										// Banner left from an earlier scene: its visibility
										// follows SceneWithBanner.
										if(SceneWithBanner==true)
										{
												
												bannerView.Show();
												
										}
										
										else
										{
												
												bannerView.Hide();
										}
										
										
								}
								
								
								
								
								
								// Loads a fresh interstitial on every in-game Start with ads
								// enabled.
								RequestInterstitialFullScreenVideo();
								
								
						}
						
						
						else
						{
								
								if(bannerView!=null)
								{
										
										bannerView.Hide();
								}
								
						}
						
						
				}
				
				
				//Normal Banner
				if(NoCommercial==0)
				{
						
						
						
						
						
						// Second pass: in game it hides the banner again when SceneWithBanner is
						// false; elsewhere it shows one, or hides it in tutorial scenes.
						if (IngameBool==true)
						{
								
								if(bannerView!=null && !SceneWithBanner)
								{
										bannerView.Hide();
								}
								
								
						}
						
						
						else if (!TutorialBool)
						{
								
								
								ShowBanner();
								
						}
						
						else if(bannerView!=null)
						{
								
								bannerView.Hide();
								
								
								
						}
						
				}
				
				
				else
				{
						
						
						if(bannerView!=null)
						{
								
								bannerView.Hide();
								
						}
						
				}
				
				
				
				
				
		
		}
		
		
		public void TestBanner()
		{
				
				if(NoCommercial==0)
				{
						
						RequestBanner();
				}
				
				
				
		}
		
		public void ShowFullScreenVideo()
		{
				
				if(NoCommercial==0)
				{
						
						if (FullScreenVideointerstitial != null) 
						{
								
								FullScreenVideointerstitial.Show();
								
						}
						
						
						else
						{
								
								RequestInterstitialFullScreenVideo();
								
								FullScreenVideointerstitial.Show();
						}
						
						
						
				}
				
				
				
				
				
		}
		
		
		
		
		
		public void RequestInterstitialFullScreenVideo()
		{
				
				if(NoCommercial==0)
				{
						
						
						string adUnitID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
						
						
						// Each call replaces the shared interstitial with a new one and starts
						// loading it.
						FullScreenVideointerstitial = new InterstitialAd(adUnitID);
						AdRequest request= new AdRequest.Builder().Build();
						
						FullScreenVideointerstitial.LoadAd(request);
				}
				
				
		}
		
		
		
		
		
		public void ShowBanner()
		{
				
				if(NoCommercial==0)
				{
						
						
						if (bannerView != null) 
						{
								
								
								bannerView.Show();
								
						}
						
						
						else
						{
								
								
								
								RequestBanner();
								
								
								bannerView.Show();
						}
						
				}
				
				
				
				
		}

		public void HideBanner()
		{
				
				if(NoCommercial==0)
				{
						
						if (bannerView != null) 
						{
								
								
								bannerView.Hide();
								
						}
						
						
						
				}
				
				
				
				
		}
		
		
		
		
		
		private void RequestBanner()
		{
				
				if(NoCommercial==0)
				{
						string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
						// Smart-size banner at the bottom of the screen; each call replaces the
						// static reference with a new view.
						bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
						
						
						AdRequest request = new AdRequest.Builder().Build();
						bannerView.LoadAd(request);			
				}
				
		}
		
}
