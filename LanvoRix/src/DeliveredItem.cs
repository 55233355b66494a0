/*
 * Message envelopes that pair a text message with a payload of type T and record the payload's
 * runtime type. DeliveredItemWithTarget adds a list of enum targets and an optional enum sender.
 */
namespace LanvoRix
{
    public class DeliveredItem<T>
    {
        public DeliveredItem(string message, T item)
        {
            Message = message;
            Payload = item;
            // Holds the payload's runtime type, which may be a subclass of T, and is null when the
            // payload is null.
            ItemTypeInfo = item?.GetType();
        }

        public void Deconstruct(out string message, out T item)
        {
            message = Message;
            item = Payload;
        }
        public string Message { get; init; }
        public T Payload { get; init; }
        public Type ItemTypeInfo { get; init; }

        public override string ToString()
        {
            return $"Message: {Message} / Payload: {Payload} / ItemTypeInfo: {ItemTypeInfo}";
        }
    }

    public class DeliveredItemWithTarget<T, TEnum> where TEnum : Enum
    {
        private readonly TEnum _sender;

        public DeliveredItemWithTarget(string message, T item, IEnumerable<TEnum> targetList)
        {
            Message = message;
            Payload = item;
            ItemTypeInfo = item?.GetType();

            TargetList = targetList;
            // Without a sender argument, Sender reports default(TEnum), the enum value whose
            // underlying number is zero.
            _sender = default;
        }

        public DeliveredItemWithTarget(string message, T item, IEnumerable<TEnum> targetList, TEnum sender)
        {
            Message = message;
            Payload = item;
            ItemTypeInfo = item?.GetType();

            TargetList = targetList;
            _sender = sender;
        }

        /// <summary>
        /// Unpacks only the message and payload; TargetList and Sender must be read through their
        /// properties.
        /// </summary>
        public void Deconstruct(out string message, out T item) {
            message = Message;
            item = Payload;
        }
        public string Message { get; init; }
        public T Payload { get; init; }
        public Type ItemTypeInfo { get; init; }

        public IEnumerable<TEnum> TargetList { get; }

        public TEnum Sender => _sender;

        public override string ToString()
        {
            return $"Message: {Message} / Payload: {Payload} / ItemTypeInfo: {ItemTypeInfo}";
        }
    }
}
