/*
 * Exposes a report service through a static, signed client that the static constructor configures
 * once. Every post merges shared extra fields into the caller's parameters before sending. Single
 * and batch responses go through a code check that turns five known error codes into exceptions
 * and returns any other response unchanged. Configure replaces the client and extra fields for all
 * later calls.
 */
using System;
using Com.Line.Api.Sdk;
 using System.Collections.Generic;

namespace CallaLio.Service
{
	public static class ReportStandApi
	{
		private static TinyApiCli cli;
		private static IDictionary<string,string> _extraData;
		
		/// <summary>
		/// Runs before the first member access, so callers get a working client without calling
		/// Configure.
		/// </summary>
		static ReportStandApi(){
			var server = "https://api.example/prod/rps/v1.2";
			var key = "REPORT_OWNER_ID_PLACEHOLDER";
			var secret = "REPORT_SIGN_SECRET_PLACEHOLDER";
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
			// The api names are sent as one comma-joined string, e.g. {"a","b"} becomes "a,b";
			// test then throws on the first response carrying a flagged code.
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
			// A message containing "deprecated" is reported as a client-too-old error; any other
			// message is passed through as the exception text.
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
