/*
 * Tests parsing and helper rules in-process: exact matching of purpose names, joining URLs with a
 * single slash, building GET query strings, and reading a JSON object into a string dictionary.
 * RestClient is given an HttpClient over a handler that records the request URI and answers 200
 * with "{}", so these tests make no network call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace DalbeTro.Tests
{
	public class RulesTests
	{
		[Fact]
		public void PurposeParseMatchesJoinedOrSingleNameExactly()
		{
			// The full joined name maps to TEST, and so does a single name such as "DR" to its
			// value.
			Assert.Same(ActivationPurpose.TEST, ActivationPurpose.Parse("Test/Staging/QA"));
			Assert.Same(ActivationPurpose.FAIL_OVER, ActivationPurpose.Parse("DR"));
			// Matching is case-sensitive, and null input gives null.
			Assert.Null(ActivationPurpose.Parse("production"));
			Assert.Null(ActivationPurpose.Parse(null));
		}

		[Theory]
		[InlineData("http://h", "api", "http://h/api")]
		[InlineData("http://h/api", "/Activate", "http://h/api/Activate")]
		[InlineData("http://h/api/", "?a=1", "http://h/api?a=1")]
		public void UrlCombineJoinsWithOneSlash(string url1, string url2, string expected)
		{
			Assert.Equal(expected, UrlBuilder.Combine(url1, url2));
		}

		class RecordingHandler : HttpMessageHandler
		{
			/// <summary>
			/// This holds the URI of the last request only.
			/// </summary>
			internal Uri Sent;
			protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token)
			{
				Sent = request.RequestUri;
				return Task.FromResult(new HttpResponseMessage(System.Net.HttpStatusCode.OK) { Content = new StringContent("{}") });
			}
		}

		[Fact]
		public async Task GetParamsSkipEmptyStringsAndSerializeOtherValues()
		{
			var handler = new RecordingHandler();
			await new RestClient(new HttpClient(handler)).getJson("http://h/api", new { Name = "x", Empty = "", Ids = new[] { 1, 2 } });

			// The empty Name value is left out, and the array is written as JSON [1,2] and then
			// URL-encoded.
			Assert.Equal("?Name=x&Ids=%5B1%2C2%5D", handler.Sent.Query);
		}

		[Fact]
		public void ReadJsonObjectKeepsNestedValuesAsJson()
		{
			Dictionary<string, string> d = ResponseReader.ReadJsonObject(
				new MemoryStream(Encoding.UTF8.GetBytes("{\"a\":\"x\",\"n\":{\"b\":1}}")));

			Assert.Equal("x", d["a"]);
			// A nested object is kept as JSON text, so it can be parsed again.
			Assert.Equal(1, (int)JObject.Parse(d["n"])["b"]);
			Assert.Throws<ArgumentNullException>(() => ResponseReader.ReadJsonObject(null));
			// An empty stream throws ArgumentException.
			Assert.Throws<ArgumentException>(() => ResponseReader.ReadJsonObject(new MemoryStream()));
		}
	}
}
