/// <summary>
/// Holds compile-time constants: an image base path and an XML details address for the large
/// promotion, a game code, and endpoints for top-ten scores, country flags, score submission and an
/// app status check. Several end in an open query parameter, so callers append a value.
/// </summary>
public class ElnonorUrl 
{
	//BIG Promo
	public const string ELNONOR_BASE_ADS_IMAGE_URL ="http://www.promo-host.example/app_content_v4/promotion/appsdialog/LargeAdsPromo/";
	public const string ELNONOR_PROMO_XML_URL = "http://www.promo-host.example/app_content_v4/promotion/appsdialog/LargeAdsPromo/getPromoDetails.xml";


	//-----------------------------------------
	//Common constants start
	public const string GAME_CODE ="ButtonsAndScissor_U";
	public const string ELNONOR_TOP_TEN_SCORER ="http://www.game-services.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode=";

	public const string ELNONOR_URL_FLAG = "http://www.game-services.example/CountryFlag/Getflag.aspx?country=";
	public const string ELNONOR_SUBMIT_SCORE_LINK ="http://www.game-services.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode=";
	public const string ELNONOR_URL_CHECK_STATUS_OF_APP = "http://www.game-services.example/adsserver/get_ads_visibility_status.php?v=";
	
	//Common constants end
}
