using System;
using System.Text.Json;

namespace AlraVio
{
    public class JsonWebMessage
    {
        /// <summary>
        /// Json문서를 파싱한다.
        /// </summary>
        /// <param name="doc"></param>
        public JsonWebMessage(JsonDocument doc)
        {
            var root = doc.RootElement;
            // The root is serialized and parsed again for each key. A missing key leaves a default
            // JsonElement, whose use below throws.
            JsonDocument.Parse(root.ToString()).RootElement.TryGetProperty("Command", out var m_type);
            JsonDocument.Parse(root.ToString()).RootElement.TryGetProperty("Data", out var m_data);
            JsonDocument.Parse(root.ToString()).RootElement.TryGetProperty("X", out var m_x);
            JsonDocument.Parse(root.ToString()).RootElement.TryGetProperty("Y", out var m_y);

            // Enum.Parse is case-sensitive and throws on a name outside MessageCommand, so a
            // message with an unknown Command fails here rather than mapping to None.
            this.Command = (MessageCommand)Enum.Parse(typeof(MessageCommand), m_type.ToString());
            this.data = m_data.ToString();
            // GetDouble throws unless X and Y are JSON numbers; a quoted number such as "127.0"
            // fails.
            this.Coordx = m_x.GetDouble();
            this.Coordy = m_y.GetDouble();
        }

        /// <summary>
        /// 레이어 제어 명령
        /// </summary>
        public enum MessageCommand
        {
            /// <summary>
            /// Undefine(알수없는 명령인 경우)
            /// </summary>
            None,
            /// <summary>
            /// 어느 곳으로 이동
            /// </summary>
            Move,
            /// <summary>
            /// 지형단면도
            /// </summary>
            Topography,
            /// <summary>
            /// 현장시공자정보
            /// </summary>
            Worker
        }

        /// <summary>
        /// Command값
        /// </summary>
        public MessageCommand Command { get; set; }
        /// <summary>
        /// 데이터
        /// </summary>
        public string data { get; set; }
        /// <summary>
        /// X좌표값
        /// </summary>
        public double Coordx { get; set; }
        /// <summary>
        /// Y좌표값
        /// </summary>
        public double Coordy { get; set; }
    }
}
