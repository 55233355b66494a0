namespace AlraVio.Localization {
    /// <summary>
    ///  리소스는 리소스 파일 Res.resx를 통해 자동으로 생성되었습니다.
    /// </summary>
    // 이 클래스는 ResGen 또는 Visual Studio 같은 도구를 통해 StronglyTypedResourceBuilder
    // 클래스에서 자동으로 생성되었습니다.
    // 멤버를 추가하거나 제거하려면 .ResX 파일을 편집한 다음 /str 옵션을 사용하여 ResGen을
    // 다시 실행하거나 VS 프로젝트를 다시 빌드하십시오.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Res {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Res() {
        }
        
        /// <summary>
        ///  이 클래스에서 사용하는 캐시된 ResourceManager 인스턴스를 반환합니다.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AlraVio.Localization.Res", typeof(Res).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///  이 강력한 형식의 리소스 클래스를 사용하여 모든 리소스 조회에 대한 현재 스레드의 CurrentUICulture
        ///  속성을 재정의합니다.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///  위치를 찾지 못했습니다..
        /// </summary>
        public static string map_Address {
            get {
                return ResourceManager.GetString("map_Address", resourceCulture);
            }
        }

        /// <summary>
        ///  지명 검색.
        /// </summary>
        public static string map_AddressSearch {
            get {
                return ResourceManager.GetString("map_AddressSearch", resourceCulture);
            }
        }

        /// <summary>
        ///  표시 가능한 결과수를 초과했습니다. 검색어를 축소해서 시도해 주세요.
        /// </summary>
        public static string map_AddressSearchMaxCount {
            get {
                return ResourceManager.GetString("map_AddressSearchMaxCount", resourceCulture);
            }
        }

        /// <summary>
        ///  주소유형.
        /// </summary>
        public static string map_AddressType {
            get {
                return ResourceManager.GetString("map_AddressType", resourceCulture);
            }
        }

        /// <summary>
        ///  고도 차이.
        /// </summary>
        public static string map_AltitudeDifference {
            get {
                return ResourceManager.GetString("map_AltitudeDifference", resourceCulture);
            }
        }

        /// <summary>
        ///  도착지 표고.
        /// </summary>
        public static string map_EndAltitude {
            get {
                return ResourceManager.GetString("map_EndAltitude", resourceCulture);
            }
        }

        /// <summary>
        ///  선택 위치의 주소를 가져오지 못했습니다..
        /// </summary>
        public static string map_GetAddrsyviZaFailed {
            get {
                return ResourceManager.GetString("map_GetAddrsyviZaFailed", resourceCulture);
            }
        }

        /// <summary>
        ///  선택 구간의 지형단면도가 설정되지 않았습니다..
        /// </summary>
        public static string map_GetAltitudeInfoFailed {
            get {
                return ResourceManager.GetString("map_GetAltitudeInfoFailed", resourceCulture);
            }
        }

        /// <summary>
        ///  GIS Server의 정보를 가져오지 못했습니다.
        ///확인후 다시 시도하여 주시기 바랍니다..
        /// </summary>
        public static string map_LoadGisInfoFailed {
            get {
                return ResourceManager.GetString("map_LoadGisInfoFailed", resourceCulture);
            }
        }

        /// <summary>
        ///  최고 표고.
        /// </summary>
        public static string map_MaxAltitude {
            get {
                return ResourceManager.GetString("map_MaxAltitude", resourceCulture);
            }
        }

        /// <summary>
        ///  최저 표고.
        /// </summary>
        public static string map_MinAltitude {
            get {
                return ResourceManager.GetString("map_MinAltitude", resourceCulture);
            }
        }

        /// <summary>
        ///  도로명주소.
        /// </summary>
        public static string map_NewAddress {
            get {
                return ResourceManager.GetString("map_NewAddress", resourceCulture);
            }
        }

        /// <summary>
        ///  등록되지 않은 사업장입니다..
        /// </summary>
        public static string map_NonProjectTarget {
            get {
                return ResourceManager.GetString("map_NonProjectTarget", resourceCulture);
            }
        }

        /// <summary>
        ///  지번주소.
        /// </summary>
        public static string map_OldAddress {
            get {
                return ResourceManager.GetString("map_OldAddress", resourceCulture);
            }
        }

        /// <summary>
        ///  명칭.
        /// </summary>
        public static string map_Place {
            get {
                return ResourceManager.GetString("map_Place", resourceCulture);
            }
        }

        /// <summary>
        ///  조회정보가 존재하지 않습니다..
        /// </summary>
        public static string map_ProjectTarget {
            get {
                return ResourceManager.GetString("map_ProjectTarget", resourceCulture);
            }
        }

        /// <summary>
        ///  참고.
        /// </summary>
        public static string map_Reference {
            get {
                return ResourceManager.GetString("map_Reference", resourceCulture);
            }
        }

        /// <summary>
        ///  검색종류.
        /// </summary>
        public static string map_SearchType {
            get {
                return ResourceManager.GetString("map_SearchType", resourceCulture);
            }
        }

        /// <summary>
        ///  기준.
        /// </summary>
        public static string map_Standard {
            get {
                return ResourceManager.GetString("map_Standard", resourceCulture);
            }
        }

        /// <summary>
        ///  시점 표고.
        /// </summary>
        public static string map_StartAltitude {
            get {
                return ResourceManager.GetString("map_StartAltitude", resourceCulture);
            }
        }

        /// <summary>
        ///  지형단면도.
        /// </summary>
        public static string map_Topographysection {
            get {
                return ResourceManager.GetString("map_Topographysection", resourceCulture);
            }
        }

        /// <summary>
        ///  지형 단면도 팝업은 한개의 창만 띄울수 있습니다..
        /// </summary>
        public static string map_TopographysectionPopupLimit {
            get {
                return ResourceManager.GetString("map_TopographysectionPopupLimit", resourceCulture);
            }
        }

        /// <summary>
        ///  지도 영역내에서 검색.
        /// </summary>
        public static string map_ViewPortSearch {
            get {
                return ResourceManager.GetString("map_ViewPortSearch", resourceCulture);
            }
        }

        /// <summary>
        ///  우편번호.
        /// </summary>
        public static string map_ZipCode {
            get {
                return ResourceManager.GetString("map_ZipCode", resourceCulture);
            }
        }
    }
}
