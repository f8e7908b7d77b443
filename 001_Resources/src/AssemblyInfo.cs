// TagPrefix section of the gauge assembly's AssemblyInfo: the XML prefixes the preset serializer
// (Serializer) writes the gauge's objects under and finds their namespaces by when loading a preset.
[assembly: Infragistics.Win.UltraWinGauge.TagPrefix("Infragistics.Win.UltraWinGauge", "igGauge")]
[assembly: Infragistics.Win.UltraWinGauge.TagPrefix("Infragistics.UltraGauge.Resources", "igGaugeProp")]
