/*
 * Tests the ChangeRilRight event as a caller sees it, through the provider named by the event
 * interface's ComEventInterfaceAttribute and built on a QtyComponent. Each test adds and removes
 * handlers, has the component raise the event, and checks which handlers ran and how many sinks
 * stay connected. xUnit builds a new instance for each test, so each one starts with no sinks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ConceptComTimeSurvey;
using Stubs;
using Xunit;

public class ChangeRilRightEventTests
{
	private readonly QtyComponent qty = new QtyComponent();
	private readonly List<string> ran = new List<string>();
	private readonly __cptTimeSurveyQty_Event source;
	private readonly __cptTimeSurveyQty_ChangeRilRightEventHandler first;
	private readonly __cptTimeSurveyQty_ChangeRilRightEventHandler second;

	public ChangeRilRightEventTests()
	{
		// As the COM runtime does: the provider that the event interface names, on the component.
		ComEventInterfaceAttribute events = (ComEventInterfaceAttribute) Attribute.GetCustomAttribute(typeof(__cptTimeSurveyQty_Event), typeof(ComEventInterfaceAttribute));
		// Activator passes qty to the provider's constructor, so sinks are advised on this
		// component's connection point.
		source = (__cptTimeSurveyQty_Event) Activator.CreateInstance(events.EventProvider, qty);
		first = () => ran.Add("first");
		second = () => ran.Add("second");
	}

	private string Raise()
	{
		// Clearing first keeps only this raise's handlers; with none connected the result is "".
		ran.Clear();
		qty.ChangeRilRight();
		return string.Join(" ", ran);
	}

	[Fact]
	public void EachHandlerRunsUntilRemovedAndTheLastRemovalReleasesTheConnectionPoint()
	{
		source.ChangeRilRight += first;
		source.ChangeRilRight += second;
		Assert.Equal("first second", Raise());

		source.ChangeRilRight -= first;
		Assert.Equal("second", Raise());

		source.ChangeRilRight -= second;
		Assert.Equal(0, qty.SinkCount);

		// Adding after the last removal must connect a new sink.
		source.ChangeRilRight += first;
		Assert.Equal("first", Raise());
	}

	[Fact]
	public void DisposeDisconnectsEverySink()
	{
		source.ChangeRilRight += first;
		source.ChangeRilRight += second;

		((IDisposable) source).Dispose();

		Assert.Equal(0, qty.SinkCount);
		Assert.Equal("", Raise());
	}

	[Fact]
	public void RemovalDisconnectsOneMatchingSinkAndNothingBeforeAnySubscription()
	{
		source.ChangeRilRight -= first;
		Assert.Equal(0, qty.SinkCount);

		source.ChangeRilRight += first;
		source.ChangeRilRight += first;
		// Two additions then one removal leave one sink, so the raise yields "first".
		source.ChangeRilRight -= first;
		Assert.Equal("first", Raise());

		source.ChangeRilRight -= first;
		Assert.Equal(0, qty.SinkCount);
	}
}
