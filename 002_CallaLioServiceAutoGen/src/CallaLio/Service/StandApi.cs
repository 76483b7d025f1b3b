/*
 * Wraps the main application service in a static, signed client set up once by the static
 * constructor. Each of the three post methods first adds the shared extra fields to the request
 * parameters. SinglePost and MultiPost then check response codes and throw for the five known
 * error codes, while Post returns the raw response string unchecked. Calling Configure swaps the
 * client and extra fields for every later call.
 */
using System;
using Com.Line.Api.Sdk;
using System.Collections.Generic;

namespace CallaLio.Service
{
	public static class StandApi
	{
		private static TinyApiCli cli;
		private static IDictionary<string,string> _extraData;
		
		static StandApi(){
			var server = "https://api.example/prod/obravan/v1.2";
			var key = "APP_OWNER_ID_PLACEHOLDER";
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
			// Only codes 10090 to 10093 and 10096 throw; success and all other codes fall through,
			// and the response is returned as is.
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
		
		
		/// <summary>
		/// Uses Add, not the indexer, so the caller's dictionary is modified in place, and a key it
		/// already holds, such as version, throws ArgumentException. A null argument yields a fresh
		/// dictionary with only the extra fields.
		/// </summary>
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
