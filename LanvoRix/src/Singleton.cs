using System;

namespace LanvoRix
{
    /// <summary>
    /// Lazy&lt;T&gt; with its default mode builds one T on first use, even when several threads
    /// read Instance at once; T still needs a public parameterless constructor.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        // Lazy 초기화를 통해 스레드 안전성을 보장합니다.
        private static readonly Lazy<T> _instance = new Lazy<T>(() => new T());

        // Lazy 인스턴스의 Value에 접근하여 싱글톤 객체를 반환합니다.
        public static T Instance
        {
            get { return _instance.Value; }
        }

        // 기본 생성자를 private으로 선언하여 외부에서의 인스턴스 생성을 방지합니다.
        private Singleton() { }
    }
}
