/*
 * Holds an OAuth2 token whose access_token, refresh_token, token_type and expires_in properties
 * are mapped by Newtonsoft.Json opt-in serialization. Issued carries no JsonProperty, so it is
 * left out of JSON and must be set by the caller for IsExpired to work.
 */
using System;

using Newtonsoft.Json;

namespace ZenviNex
{
	[JsonObject(MemberSerialization.OptIn)]
	public sealed class OAuth2Token
	{
		public OAuth2Token()
		{
		}

		public OAuth2Token(string accessToken, string refreshToken, string tokenType, long expirationTime)
		{
			this.accessToken = accessToken;
			this.refreshToken = refreshToken;
			this.tokenType = tokenType;
			this.expirationTime = expirationTime;
		}

		[JsonProperty("access_token")]
		public string AccessToken
		{
			get { return accessToken; }
			set { this.accessToken = value; }
		}

		[JsonProperty("refresh_token")]
		public string RefreshToken
		{
			get { return refreshToken; }
			set { this.refreshToken = value; }
		}

		[JsonProperty("token_type")]
		public string TokenType
		{
			get { return tokenType; }
			set { this.tokenType = value; }
		}

		[JsonProperty("expires_in")]
		public long ExpirationTime
		{
			get { return expirationTime; }
			set { this.expirationTime = value; }
		}

		public DateTime Issued
		{
			get { return issued; }
			set { this.issued = value; }
		}

		public bool IsExpired
		{
			get
			{
				// Issued plus expires_in plus 60 seconds, compared with local time: issued
				// 12:00:00 with 3600 reads expired from 13:01:00. An unset Issued is
				// DateTime.MinValue, so the token reads as expired.
				return issued.AddSeconds(expirationTime + 60) <= DateTime.Now;
			}
		}

		private string accessToken;
		private string refreshToken;
		private string tokenType;
		private long expirationTime;
		private DateTime issued;
	}
}
