// Subscribes to ChangeRilRight as a caller does, on the stand-in quantity component, then
// hashes each command-line word through _xnMD5 on the MD5 stand-in.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ConceptComTimeSurvey;
using Stubs;
using WelraVan;

static class Program
{
	static void Main(string[] args)
	{
		QtyComponent qty = new QtyComponent();
		// The COM runtime's part, which Mono lacks: create the provider that the event interface names.
		ComEventInterfaceAttribute events = (ComEventInterfaceAttribute) Attribute.GetCustomAttribute(typeof(__cptTimeSurveyQty_Event), typeof(ComEventInterfaceAttribute));
		__cptTimeSurveyQty_Event source = (__cptTimeSurveyQty_Event) Activator.CreateInstance(events.EventProvider, qty);

		List<string> ran = new List<string>();
		__cptTimeSurveyQty_ChangeRilRightEventHandler first = () => ran.Add("first");
		__cptTimeSurveyQty_ChangeRilRightEventHandler second = () => ran.Add("second");
		Action<string> raise = step =>
		{
			qty.ChangeRilRight();
			Console.WriteLine("{0}; raise: ran [{1}], sinks {2}", step, string.Join(", ", ran), qty.SinkCount);
			ran.Clear();
		};

		source.ChangeRilRight += first;
		source.ChangeRilRight += second;
		raise("add first, second");
		source.ChangeRilRight -= first;
		raise("remove first");
		source.ChangeRilRight -= () => ran.Add("never added");
		raise("remove a handler never added");
		source.ChangeRilRight -= second;
		raise("remove second");
		source.ChangeRilRight += first;
		raise("add first again");
		((IDisposable) source).Dispose();
		raise("dispose");

		_xnMD5 md5 = new MD5Component();
		foreach (string word in args)
		{
			string value = word;
			Console.WriteLine("{0} {1}", word, md5.xnMD5(ref value));
		}
	}
}
