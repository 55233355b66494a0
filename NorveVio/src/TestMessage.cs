/*
 * Declares a plain user record with a name and an email, and a messenger message whose value is
 * one such User.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;


namespace NorveVio
{
    #region TEST VIEWMODELS
    public class User
    {
        public User()
        {

        }
        public string Name { get; set; }
        public string Email { get; set; }
    }


    public class TestMessage : ValueChangedMessage<User>
    {
        public TestMessage(User user) : base(user)
        {
        }
    }
    #endregion
}
