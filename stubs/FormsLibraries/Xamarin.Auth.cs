// Stand-in for Xamarin.Auth: there is no browser here, so presenting a sign-in reports that the
// user cancelled (Completed with IsAuthenticated false) after building the authorize URL.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Auth
{
    public delegate Task<string> GetUsernameAsyncFunc(IDictionary<string, string> accountProperties);

    public class Account
    {
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
    }

    public class AuthenticatorCompletedEventArgs : EventArgs
    {
        public AuthenticatorCompletedEventArgs(Account account)
        {
            Account = account;
        }

        public Account Account { get; }
        public bool IsAuthenticated => Account != null;
    }

    public class AuthenticatorErrorEventArgs : EventArgs
    {
        public AuthenticatorErrorEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }

    public abstract class Authenticator
    {
        private bool _hasCompleted;

        /// <summary>
        /// These three are only stored here; the real authenticator applies them to its sign-in UI.
        /// </summary>
        public bool AllowCancel { get; set; }
        public bool ShowErrors { get; set; }
        public bool ClearCookiesBeforeLogin { get; set; }

        public event EventHandler<AuthenticatorCompletedEventArgs> Completed;
        /// <summary>
        /// This event is never raised in this stub; the real authenticator raises it when sign-in
        /// fails.
        /// </summary>
        public event EventHandler<AuthenticatorErrorEventArgs> Error;

        internal abstract Uri GetInitialUrl();

        /// <summary>
        /// Completes once with no account; later calls do nothing.
        /// </summary>
        public void OnCancelled()
        {
            if (_hasCompleted)
                return;
            _hasCompleted = true;
            Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(null));
        }
    }

    public class OAuth2Authenticator : Authenticator
    {
        private readonly string _clientId;
        private readonly string _scope;
        private readonly Uri _authorizeUrl;
        private readonly Uri _redirectUrl;

        /// <summary>
        /// clientSecret, accessTokenUrl, getUsernameAsync and isUsingNativeUI are dropped, because
        /// no code is ever exchanged for a token here; the real authenticator uses them after the
        /// redirect.
        /// </summary>
        public OAuth2Authenticator(string clientId, string clientSecret, string scope, Uri authorizeUrl, Uri redirectUrl, Uri accessTokenUrl, GetUsernameAsyncFunc getUsernameAsync = null, bool isUsingNativeUI = false)
        {
            _clientId = clientId;
            _scope = scope;
            _authorizeUrl = authorizeUrl;
            _redirectUrl = redirectUrl;
        }

        /// <summary>
        /// Lets a subclass add parameters to the authorize URL's query.
        /// </summary>
        protected virtual void OnCreatingInitialUrl(IDictionary<string, string> query)
        {
        }

        /// <summary>
        /// Called for each page the sign-in browser shows; there is none here.
        /// </summary>
        protected virtual void OnPageEncountered(Uri url, IDictionary<string, string> query, IDictionary<string, string> fragment)
        {
        }

        internal override Uri GetInitialUrl()
        {
            var query = new Dictionary<string, string>
            {
                ["client_id"] = _clientId,
                ["redirect_uri"] = _redirectUrl.AbsoluteUri,
                ["response_type"] = "code",
                ["scope"] = _scope
            };
            OnCreatingInitialUrl(query);
            var builder = new UriBuilder(_authorizeUrl)
            {
                Query = string.Join("&", query.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? "")))
            };
            return builder.Uri;
        }
    }
}

namespace Xamarin.Auth.Presenters
{
    public class OAuthLoginPresenter
    {
        public void Login(Authenticator authenticator)
        {
            Console.WriteLine("sign-in page (no browser, cancelled): " + authenticator.GetInitialUrl());
            authenticator.OnCancelled();
        }
    }
}
