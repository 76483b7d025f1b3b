/*
 * Gives static access to a web API server through a signed client that the static constructor
 * configures once. Requests from Post, SinglePost and MultiPost all carry the shared extra fields
 * appended to the caller's parameters. The two typed posts then map five known error codes to
 * exceptions, and Post hands back the raw string. Configure can be called again to point all later
 * requests at another server or key.
 */
using System;
using Com.Line.Api.Sdk;
using System.Collections.Generic;

namespace CallaLio.Service
{
	public static class WebStandApi
	{
		private static TinyApiCli cli;
		private static IDictionary<string,string> _extraData;
		
		static WebStandApi(){
			var server = "https://www.example/ApiServer/api";
			var key = "WEB_OWNER_ID_PLACEHOLDER";
			var secret = "SIGN_SECRET_PLACEHOLDER";
			var signAlg = "sha1";
			var extraData = new Dictionary<string,string>();
			extraData["product"] = "obravan";
			extraData["version"] = "1.2.7.08";
			extraData["product_kind"] = "alpha";
			Configure(server,key,secret,signAlg,extraData);
		}
		
		public static void Configure(string apiServer,string key,string secret,string signType,IDictionary<string,string> extraData){
			cli = new TinyApiCli(apiServer,key,secret,signType);
			_extraData = extraData;
		}
		
		public static Response<T>[] MultiPost<T>(string[] api,IDictionary<string,string> dict){
			dict = appendDefaultParams(dict);
			return test(cli.MultiPost<T>(String.Join(",",api),dict));
		}
		
		/// <summary>
		/// Checks responses in order, so the first flagged code throws and the array is never
		/// returned; with no flagged codes the same array comes back.
		/// </summary>
		private static Response<T>[] test<T>(Response<T>[] response){
			foreach(var rsp in response){
				testSingle(rsp);
			}
			return response;
		}
		

		public static Response<T> SinglePost<T>(string api,IDictionary<string,string> dict){
			dict = appendDefaultParams(dict);
			return testSingle(cli.SinglePost<T>(api,dict));
		}

		private static Response<T> testSingle<T>(Response<T> rsp)
		{
			switch(rsp.Code){
			case 10090: //内部错误
				throw internalError(rsp);
			case 10091:
				throw new Exception("10091:接口凭据错误");
			case 10093:
				throw new Exception("10093:接口未定义");
			case 10092:
				throw new Exception("10092:缺少接口参数");
			case 10096:
				throw new Exception("10096:与服务器通信失败");
			}
			return rsp;
		}
		
		static Exception internalError<T>(Response<T> rsp){
			// Code 10090 with "deprecated" in its message becomes an upgrade prompt; otherwise the
			// server's message itself becomes the exception text.
			if(rsp.Message.IndexOf("deprecated")!=-1){
				return new Exception("客户端版本太低，请先升级");
			}else{
				return new Exception(rsp.Message);
			}
		}

		public static string Post(string api,IDictionary<string,string> dict){
			dict = appendDefaultParams(dict);
			return cli.Post(api,dict);
		}
		
		
		private static IDictionary<string,string> appendDefaultParams(IDictionary<string,string> dict){
			if(dict==null){
				dict = new Dictionary<string,string>();
			}
			if(_extraData!=null){
				foreach(var kv in _extraData){
					dict.Add(kv.Key,kv.Value);
				}
			}
			return dict;
		}
	}
}
