/*
 * Wraps an HttpClient for a document database reached over HTTP. The constructor gives the client
 * the user's credentials and a base address made of the CLOUDANT_URL server, or else the user's
 * cloudant.com host, followed by the database name. Documents are addressed by id relative to that
 * base. ReadTable GETs a document and deserializes it with Json.NET, and CreateOrUpdateTable PUTs
 * the serialized object under the id. Every request blocks on Result, so callers wait
 * synchronously.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace PriroRo
{
    public class CloudantHelper
    {
        HttpClient client;

        public CloudantHelper(string dataBase, string userName, string password)
        {
            HttpClientHandler handler = new HttpClientHandler
            {
                Credentials = new NetworkCredential(userName, password)
            };

            client = CreateHttpClient(handler, userName, dataBase);
        }


        public void CreateOrUpdateTable<T>(string tableName, T doc)
        {
            Update(tableName, doc);
        }

        public T ReadTable<T>(string tableName) where T : new()
        {
            try
            {
                // The status code is not checked, so whatever body comes back is deserialized as
                // T.
                return JsonConvert.DeserializeObject<T>(Read(tableName).Content.ReadAsStringAsync().Result);
            }
            catch (Exception)
            {
                // For a class type, default(T) is null, so the catch path returns a fresh new T()
                // rather than null. For a non-nullable value type, default(T) itself is returned.
                return default(T) != null ? default(T) : new T();
            }

        }

        HttpResponseMessage Create(object doc)
        {
            string serializedObject = JsonConvert.SerializeObject(doc);
            return client.PostAsync("", new StringContent(serializedObject, Encoding.UTF8, "application/json")).Result;
        }

        HttpResponseMessage Read(string id)
        {
            return client.GetAsync(id).Result;
        }

        HttpResponseMessage Update(string id, object doc)
        {
            string serializedObject = JsonConvert.SerializeObject(doc);
            return client.PutAsync(id, new StringContent(serializedObject, Encoding.UTF8, "application/json")).Result;
        }

        HttpResponseMessage Delete(string id, string rev)
        {
            // The revision is passed in the query string alongside the id.
            return client.DeleteAsync(id + "?rev=" + rev).Result;
        }

        static HttpClient CreateHttpClient(HttpClientHandler handler, string user, string database)
        {
            var client = new HttpClient(handler);
            // The server comes from CLOUDANT_URL when it is set, e.g. http://127.0.0.1:5984/.
            string server = Environment.GetEnvironmentVariable("CLOUDANT_URL") ?? $"https://{user}.cloudant.com/";
            client.BaseAddress = new Uri($"{server}{database}/");
            return client;
        }

        static string GetString(string propertyName, HttpResponseMessage creationResponse)
        {
            using (StreamReader reader = new StreamReader(creationResponse.Content.ReadAsStreamAsync().Result))
            {
                // Reads the whole response body as one JSON token and returns a single property as
                // a string. The cast throws if the body is not a JSON object.
                JObject obj = (JObject)JToken.ReadFrom(new JsonTextReader(reader));

                return obj[propertyName].Value<string>();
            }
        }
    }
}
