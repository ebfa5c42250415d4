using System;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Windows.Input;
using System.Windows.Controls;

namespace IntegrationKeyGenerator
{
    /// <summary>
    /// Backs the key generator window; each property setter raises PropertyChanged so bound
    /// controls refresh.
    /// </summary>
    class SettingsViewModel : INotifyPropertyChanged
    {
        ICommand generateKeyCommand;
        private string name;
        private string password;
        private string encryptedPassword;
        private string securityKey;



        public SettingsViewModel()
        {
            // Availability comes from CanGenerateKey and execution runs GenerateKeyExecute.
            generateKeyCommand = new RelayCommand(GenerateKeyExecute, CanGenerateKey);
        }
        

        #region Properties
        public event PropertyChangedEventHandler PropertyChanged;

        // This method is called by the Set accessor of each property.
        private void OnPropertyChanged(string propertyName)
        {
            // The event is null while no control has subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        // The user name of the software account to be used
        // to establish the integration
        public string UserName
        {
            get
            { return name; }
            set
            {
                name = value;
                OnPropertyChanged("UserName");
            }
        }

        // The password of the software account to be used
        // to establish the integration
        public string Password
        {
            get
            { return password;  }
            set
            {
                password = value;
                OnPropertyChanged("Password");
            }
        }

        // The encrypted password of the software account to be used
        // to establish the integration.  Generated from the password
        public string EncryptedPassword
        {
            get
            { return encryptedPassword;  }
            set
            {
                encryptedPassword = value;
                OnPropertyChanged("EncryptedPassword");
            }
        }

        // This property allows an instance of a SettingsViewModel
        // to participate in commands.  By implementing the ICommand interface
        // a class may register actions and predicates which the UI elements may
        // use to determine behavior.
        public ICommand GenerateKeyCommand
        {
            // Read-only; the same command instance serves the whole lifetime of this view model.
            get { return generateKeyCommand; }
        }

        // Generated security key
        public string SecurityKey
        {
            get
            { return securityKey; }
            set { securityKey = value; OnPropertyChanged("SecurityKey"); }
        }
        #endregion Properties

        #region Commands
        /// <summary>
        /// The command parameter must be the PasswordBox itself, because its password is read here
        /// rather than bound.
        /// </summary>
        private void GenerateKeyExecute(object state)
        {
            PasswordBox passwordText = state as PasswordBox;
            if (state == null)
            {
                throw new Exception("Invalid command state");
            }
            
            // Set first, because both the encryption and the credential below read the Password
            // property.
            Password = passwordText.Password;
            // Get the encrypted password
            EncryptedPassword = PTC.Crypto.Encrypt(Password);
            // Generate an integration ID
            SecurityKey = new PTC.Crypto().CreateIntegrationCredential(UserName, Password);
            
        }

        /// <summary>
        /// Only the user name gates the command, so an empty password still allows generation.
        /// </summary>
        private bool CanGenerateKey(object state)
        {
            // We have a user name
            return (!String.IsNullOrEmpty(UserName));
        }
        #endregion Commands
    }
}
