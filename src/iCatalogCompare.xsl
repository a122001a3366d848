<?xml version="1.0" encoding="utf-8"?>
<!-- iCatalog compare report: the files of the source data store whose content (fingerprint) is
     in no compare data store, e.g. the photos on a card that are not yet on the computer. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:output method="xml" indent="yes"/>
	<xsl:variable name="report_application">iCatalog</xsl:variable>
	<xsl:variable name="report_name">Files Missing from Another Datastore</xsl:variable>
	<xsl:variable name="report_type">compare</xsl:variable>
	<xsl:variable name="report_output">xml</xsl:variable>
	<xsl:variable name="report_source_label">Select the Datastore to Check</xsl:variable>
	<xsl:variable name="report_compare_label">Select the Datastore to Compare Against</xsl:variable>
	<xsl:variable name="report_source_selection">single</xsl:variable>
	<xsl:variable name="report_compare_selection">single</xsl:variable>

	<xsl:key name="compared" match="DataStore[@report='compare']/file" use="@fingerprint"/>

	<xsl:template match="/">
		<missing_files>
			<xsl:for-each select="/DataStores/DataStore[@report='source']">
				<xsl:attribute name="source"><xsl:value-of select="@volume_name"/></xsl:attribute>
				<xsl:copy-of select="file[not(key('compared', @fingerprint))]"/>
			</xsl:for-each>
		</missing_files>
	</xsl:template>
</xsl:stylesheet>
