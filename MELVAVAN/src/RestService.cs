/*
 * Sends JSON requests to the portal and returns each outcome as an IResult instead of throwing on
 * HTTP errors. GetAsync and PostAsync build the address by formatting Constants.RestUrl with the
 * resource. SendAsync sends over one HttpClient that carries a Basic authorization header and
 * deserializes the body on success.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace MELVAVAN
{
	/// <summary>
	/// Client of the foundation's portal; each address is Constants.RestUrl filled with a resource.
	/// </summary>
	public class RestService : IRestService
	{
		HttpClient client;

		public RestService()
		{
			// Credentials are joined as "user:password", encoded as UTF-8 and then Base64, and set
			// once as a default header so that every request carries them.
			var authData = string.Format("{0}:{1}", Constants.Username, Constants.Password);
			var authHeaderValue = Convert.ToBase64String(Encoding.UTF8.GetBytes(authData));

			client = new HttpClient();
			client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", authHeaderValue);
		}

		public async Task<List<Users>> RefreshDataAsync()
		{
			return (await GetAsync<List<Users>>("users")).Data;
		}

		public Task<IResult<T>> GetAsync<T>(string resource)
		{
			return SendAsync<T>(new HttpRequestMessage(HttpMethod.Get, string.Format(Constants.RestUrl, resource)));
		}

		public Task<IResult<T>> PostAsync<T>(string resource, object item)
		{
			var request = new HttpRequestMessage(HttpMethod.Post, string.Format(Constants.RestUrl, resource));
			request.Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json");
			return SendAsync<T>(request);
		}

		async Task<IResult<T>> SendAsync<T>(HttpRequestMessage request)
		{
			var result = new Result<T>();
			try
			{
				var response = await client.SendAsync(request);
				var content = await response.Content.ReadAsStringAsync();
				if (response.IsSuccessStatusCode)
				{
					result.Data = JsonConvert.DeserializeObject<T>(content);
					result.Status = ResultStatus.Success;
				}
				else
				{
					// An error body, if present, becomes the message that the view models alert;
					// an empty body falls back to the status reason phrase, for example "Not
					// Found".
					result.Message = string.IsNullOrEmpty(content) ? response.ReasonPhrase : content;
					result.Status = ResultStatus.Error;
				}
			}
			catch (HttpRequestException ex)
			{
				// Connection failures become NetworkError; other exceptions, such as a JSON parse
				// error, reach the caller.
				result.Message = ex.Message;
				result.Status = ResultStatus.NetworkError;
			}
			return result;
		}
	}
}
