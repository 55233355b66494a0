/*
 * Holds the map module's fixed values: the default view and zoom limits, request templates for
 * GeoServer TMS/WMS/WFS, VWorld tiles, address search and theme maps, the map service and road
 * view, the key names used to read JSON replies, and the map context-menu actions. Templates with
 * {n} placeholders are meant to be filled with string.Format-style arguments in that order, while
 * fragments that begin with '&' are appended to a base query. Nothing here holds state, so callers
 * depend only on placeholder order and fragment spelling.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraVio
{
    // 지도 관련 Const 변수 리스트
    public static class ConstLibMap
    {
        /// <summary>
        /// Edge length in pixels of one square map tile, the usual web-map tile size.
        /// </summary>
        public const int kGeoMapTileSize = 256;

        public const double kDefaultLatitude = 37.5034955;
        public const double kDefaultLongitude = 126.765916;
        /// <summary>
        /// Starting zoom; it must lie inside the 8 to 22 range set by the two limits below.
        /// </summary>
        public const int kDefaultZoomLevel = 15;
        public const int kDefaultMinZoomLevel = 8;
        public const int kDefaultMaxZoomLevel = 22;

        public const string kKmlFileSmallBlock = "smallBlock.kml";

        #region [region] - WMS Url

        /// <summary>
        /// TMS 1.0.0 path for a GeoServer layer in the EPSG:900913 grid: {0} is the layer name, and
        /// by TMS path order {1}/{2}/{3} are zoom, column and row.
        /// </summary>
        public const string kGeoTmsRequestCommonUri = @"/gwc/service/tms/1.0.0/Layer:{0}@EPSG:900913@png/{1}/{2}/{3}.png";
        /// <summary>
        /// WMS 1.1.0 GetMap with srs EPSG:4326. In 1.1.0 the bbox is longitude first, so {1} to {4}
        /// are minX, minY, maxX, maxY; {5} and {6} are pixel width and height.
        /// </summary>
        public const string kGeoWmsRequestCommonUri = @"/geoserver/Layer/wms?service=WMS&version=1.1.0&Transparent=True&request=GetMap&layers={0}&styles=&bbox={1},{2},{3},{4}&width={5}&height={6}&srs=EPSG:4326&format=image/png";
        public const string kGeoWfsGetLayerUri = @"/geoserver/wfs?request=getcapabilities";

        /// <summary>
        /// Appended after the WMS template to pass view parameters to the layer.
        /// </summary>
        public const string kGeoWmsRequestParameterUri = @"&viewparams={0}";

        /// <summary>
        /// WFS 2.0.0 GetFeature for layer {0}, returning KML; filters are added by appending the
        /// fragments below.
        /// </summary>
        public const string kGeoWfsRequestCommonUri = @"/geoserver/wfs?service=WFS&version=2.0.0&request=GetFeature&typeName=Layer:{0}&outputFormat=kml";
        public const string kGeoWfsRequestBBoxParameterUri = @"/BBOX(the_geom,{0},{1},{2},{3})";
        /// <summary>
        /// The filter text placed in {0} must be URL-encoded, because it can contain spaces,
        /// parentheses and commas.
        /// </summary>
        public const string kGeoCqlFilterParameterUri = "&CQL_FILTER={0}";
        /// <summary>
        /// {1} is the coordinate list of a WKT POLYGON ring. WKT needs the ring closed, so the last
        /// point repeats the first, for example "0 0, 1 0, 1 1, 0 0".
        /// </summary>
        public const string kGeoWfsPolygonCqlFilterParameterUri = @"/geoserver/Layer/wfs?service=WFS&version=1.0.0&request=GetFeature&typeName=Layer:{0}&outputFormat=kml&CQL_FILTER=INTERSECTS(the_geom, POLYGON(({1})))&crs=EPSG:4326";
        #endregion
        #region [region] - VWorld Load Map(Google Maps style)

        public const string kVWorldApiKey = @"YOUR_VWORLD_API_KEY";
        public const string kVWorldMaptileBaseUri = @"https://api.vworld.kr/req/wmts/1.0.0/";

        /// <summary>
        /// Reverse geocoding: {0},{1} fill the point in EPSG:4326. The request asks for both
        /// address kinds and a zip code.
        /// </summary>
        public const string kVWorldPointSearchUri = @"https://api.vworld.kr/req/address?service=address&version=2.0&request=getaddress&key=YOUR_VWORLD_API_KEY&format=json&point={0},{1}&crs=epsg:4326&type=both&zipcode=true&simple=True";
        /// <summary>
        /// Base search query with no placeholders. The '&amp;'-prefixed fragments that follow are
        /// concatenated onto it.
        /// </summary>
        public const string kVWorldAddressSearchUri = @"https://api.vworld.kr/req/search?key=YOUR_VWORLD_API_KEY&format=json&request=search";
        public const string kVWorldSearchPlaceType = @"&type=PLACE";
        public const string kVWorldSearchAddressType = @"&type=ADDRESS";
        /// <summary>
        /// Parcel-based category, shown to users as the lot-number address; the next constant
        /// selects road-name addresses.
        /// </summary>
        public const string kVWorldOldAddressType = @"&category=PARCEL";
        public const string kVWorldNewAddressType = @"&category=ROAD";
        /// <summary>
        /// Needs the result count appended directly after '='.
        /// </summary>
        public const string kVWorldResultCount = "&size=";
        /// <summary>
        /// The search text appended after '=' must be URL-encoded, since it may hold non-ASCII
        /// characters.
        /// </summary>
        public const string kVWorldSearchQuery = @"&query=";
        public const string kVWorldBBoxAddressSearchFilter = "&bbox=";
        
        /// <summary>
        /// WMS 1.3.0 with crs EPSG:4326 uses latitude-first axis order, so {0} to {3} are minLat,
        /// minLon, maxLat, maxLon, unlike the 1.1.0 template above. {4} and {5} are width and
        /// height, and the layer name is {6}.
        /// </summary>
        public const string kVWorldThemeMapUri = @"https://api.vworld.kr/req/wms?key=YOUR_VWORLD_API_KEY&domain=https://play.google.com/store/apps/details?id=com.example.mapapp&pcampaignid=web_share&service=WMS&version=1.3.0&request=GetMap&layers={6}&bbox={0},{1},{2},{3}&width={4}&height={5}&format=image/png&crs=EPSG:4326";
        /// <summary>
        /// {0} is the layer and {1} its style for the legend image.
        /// </summary>
        public const string kVWorldThemeMapLegendUri = @"https://apis.vworld.kr/legendImage.do?layer={0}&style={1}&apiKey=YOUR_VWORLD_API_KEY&domain=https://play.google.com/store/apps/details?id=com.example.mapapp&pcampaignid=web_share&image=png&output=image&select=";

        
        /// <summary>
        /// Matches the domain value embedded in the two theme-map templates, so a change here must
        /// also be made there.
        /// </summary>
        public const string kVworldDomainUrl = "https://play.google.com/store/apps/details?id=com.example.mapapp&pcampaignid=web_share";
        #endregion
        #region [region] - Map Service
        /// <summary>
        /// Joined with the two path constants below to form map-service requests.
        /// </summary>
        public const string kMapServiceBaseUri = @"http://mapservice.example:7022";
        public const string kMapServiceTopographicUri = @"/IMapService/Get_TopographicCrosssectionList";
        public const string kMapServiceTopographicPointUri = @"/IMapService/Get_TopographysectionPoint";


        #endregion
        #region [region] - NAVER Load Map(Google Maps style)

        public const string kNaverApiKey = @"YOUR_VWORLD_API_KEY";
        public const string kNaverMaptileBaseUri = @"http://api.vworld.kr/req/wmts/1.0.0/";

        public const string kNaverPointSearchUri = @"http://api.vworld.kr/req/address?service=address&version=2.0&request=getaddress&key=YOUR_VWORLD_API_KEY&format=json&point={0},{1}&crs=epsg:4326&type=both&zipcode=true&simple=True";
        public const string kNaverAddressSearchUri = @"http://api.vworld.kr/req/search?key=YOUR_VWORLD_API_KEY&format=json&request=search";
        #endregion
        #region [region] - 기상관련 Uri

        #region [region] - 기상청 단기예보  - https://www.weather.go.kr/w/rss/dfs.do?area=1159010700&zone=11B10101

        /// <summary>
        /// {0} is the forecast zone code.
        /// </summary>
        public const string kWeatherRssUri = @"http://www.kma.go.kr/wid/queryDFSRSS.jsp?zone={0}";
        #endregion

        #endregion
        #region [region] - 사이트 RoadView Uri

        /// <summary>
        /// {0} and {1} fill xPoint and yPoint of the road view page.
        /// </summary>
        public const string kRoadViewUri = "http://mapservice.example:7021/RoadView.html?xPoint={0}&yPoint={1}";
        #endregion

        #region [Json VWorld Search Key]
        /// <summary>
        /// Key names used to step through the search service's JSON reply, from the response root
        /// down to the result items and status.
        /// </summary>
        public const string kJsonTokenKeyResponse = "response";
        public const string kJsonTokenKeyResult = "result";
        public const string kJsonTokenKeyItems = "items";
        public const string kJsonTokenKeyService = "service";
        public const string kJsonTokenKeyStatus = "status";

        public const string kJsonTokenKeyStructure = "structure";       // Polygon Root(description tag)
        public const string kJsonTokenKeyText = "text";                 // Polygon Detail Information Text(description tag)
        public const string kJsonTokenKeyZipCode = "zipcode";
        public const string kJsonTokenKeyDetail = "detail";             // Polygon Detail Information(text tag)
        public const string kJsonTokenKeyLevel = "level";
        public const string kJsonTokenKeyLevel0 = "level0";
        public const string kJsonTokenKeyLevel1 = "level1";
        public const string kJsonTokenKeyLeve2 = "level2";
        public const string kJsonTokenKeyLevel3 = "level3";

        public const string kJsonTokenKeyLevel4A = "level4A";
        public const string kJsonTokenKeyLevel4AC = "level4AC";
        public const string kJsonTokenKeyLevel4L = "level4L";
        public const string kJsonTokenKeyLevel4LC = "level4LC";
        public const string kJsonTokenKeyLevel5 = "level5";

        public const string kJsonTokenKeyAddress = "address";
        public const string kJsonTokenKeyPoint = "point";
        public const string kJsonTokenKeyTitle = "title";
        public const string kJsonTokenKeyPlaceName = "bldnm";
        public const string kJsonTokenKeyCategory = "category";
        public const string kJsonTokenKeyRoadAddress = "road";
        public const string kJsonTokenKeyParcelAddress = "parcel";
        public const string kJsonTokenKeyXcoord = "x";
        public const string kJsonTokenKeyYcoord = "y";
        public const string kJsonTokenKeyZcoord = "z";
        /// <summary>
        /// Kept separate from the lower-case x/y/z keys, because JSON member names are
        /// case-sensitive.
        /// </summary>
        public const string kJsonTokenKeyUpperXcoord = "X";
        public const string kJsonTokenKeyUpperYcoord = "Y";
        public const string kJsonTokenKeyUpperZcoord = "Z";
        #endregion
        #region [Json LocationTrackingService Search Key]
        /// <summary>
        /// Keys of the map service reply: a success flag, the returned object list, and a failure
        /// message.
        /// </summary>
        public const string kJsonMapServiceIsSuccess = "IsSuccess";
        public const string kJsonMapServiceObjectList = "InsertObjects";
        public const string kJsonMapServiceFailMessage = "Message";
        #endregion

        #region [ETC]

        public const string kPLANDST = "PLANDST";

        #endregion
    }

    /// <summary>
    /// Actions offered by the map context menu. Each Display attribute carries the shown label,
    /// with Name and Description equal, and every entry uses GroupName RELEASE. Blank lines split
    /// the entries into location queries, drawing tools, and reset/remove.
    /// </summary>
    public enum MapContextMenuActionType
    {
        [Display(Name = "로드뷰", GroupName = "RELEASE", Prompt = "", Description = "로드뷰")] RoadView,
        [Display(Name = "주소보기", GroupName = "RELEASE", Prompt = "", Description = "주소보기")] ShowAddress,
        [Display(Name = "표고확인", GroupName = "RELEASE", Prompt = "", Description = "표고확인")] CheckElevation,

        [Display(Name = "선 그리기", GroupName = "RELEASE", Prompt = "", Description = "선 그리기")] DrawLine,
        [Display(Name = "다각형 그리기", GroupName = "RELEASE", Prompt = "", Description = "다각형 그리기")] DrawPolygon,
        [Display(Name = "사각형 그리기", GroupName = "RELEASE", Prompt = "", Description = "사각형 그리기")] DrawRect,
        [Display(Name = "원 그리기", GroupName = "RELEASE", Prompt = "", Description = "원 그리기")] DrawEllipse,

        [Display(Name = "위치초기화", GroupName = "RELEASE", Prompt = "", Description = "위치초기화")] LocationReset,
        [Display(Name = "선택항목 삭제", GroupName = "RELEASE", Prompt = "", Description = "선택항목 삭제")] RemoveItem,
    }
}
