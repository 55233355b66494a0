using System.Text;
using LanvoRix;
using EldaVio;

namespace FenteTro.KakaoBiz
{
    public class KakaoUtil
    {
        public const string USERCODE = "YOUR_USERCODE";
        public const string DEPTCODE = "YOUR_DEPTCODE";
        public const string YELLOWID_KEY = "YOUR_YELLOWID_KEY";

        /// <summary>
        /// Every request body built below is posted to this one endpoint.
        /// </summary>
        private static readonly string BizTalkMessageURL = "https://api.surem.com/alimtalk/v2/json";

        //───────────────────────────── 발 신 문 구 ─────────────────────────────//
        private static readonly string Talk_Message = "{ 'message_id' : '100000', 'to' : '{0}', 'text' : '{1}님 안녕하세요.', 'template_code' : 'message_002', 're_send' : 'R', 're_text' : '대체 메세지입니다.', 'from' : '15000000'}";
        ////───────────────────────────── 발 신 문 구 ─────────────────────────────//

        ////───────────────────────────── 사 용 자 수 정 ─────────────────────────────//
        private static readonly string? BizTalkReqJSON = $@"{{" +
            $@"'usercode' : '{USERCODE}', " +
            $@"'deptcode' : '{DEPTCODE}', " +
            $@"'yellowid_key' : '{YELLOWID_KEY}', " +
            $@"'messages' : [" +
            $@"{Talk_Message}" +
            $@"]" +
            $@"}}";
        ////───────────────────────────── 사 용 자 수 정 ─────────────────────────────//


        public static async Task PostKakao(List<BizUserModel> userlist)
        {
            try
            {
                string JsonString = "";
                string Messages = "";

                // Each user's phone number is rewritten in place, so the caller's list holds the
                // reformatted numbers after this call.
                foreach (var usr in userlist)
                {
                    usr.PhoneNo = usr.PhoneNo.ExtractDigitsOnly();
                    // Placeholders are swapped by plain string replacement rather than
                    // string.Format, so braces in the template stay literal. Messages for several
                    // users are joined with commas inside the one request's messages array.
                    Messages += (Messages.Length > 0 ? ", " : "") + Talk_Message.Replace("{0}", usr.PhoneNo).Replace("{1}", usr.UserName);
                }
                JsonString = BizTalkReqJSON.Replace(Talk_Message, Messages);

                // A new HttpClient is created and disposed on every call.
                using (HttpClient client = new HttpClient())
                {
                    StringContent httpContent = new StringContent(JsonString, Encoding.UTF8, "application/json");

                    string url = BizTalkMessageURL;

                    var response = await client.PostAsync(url, httpContent);
                    // A non-success status is only written to the console; the method neither
                    // returns nor throws it, so callers cannot tell whether the send worked.
                    if (response.IsSuccessStatusCode)
                    {
                        string jsondata = await response.Content.ReadAsStringAsync();
                        Console.WriteLine("Json 데이터: " + jsondata);

                        Console.WriteLine("응답 성공: " + response.ReasonPhrase);
                    }
                    else
                    {
                        Console.WriteLine("응답 실패: "+ response.ReasonPhrase);
                    }
                }
            }
            catch(Exception ex) 
            { 
                Console.WriteLine(ex.Message);
            }
           
        }
    }
}
