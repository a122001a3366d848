<?xml version="1.0" encoding="utf-8"?>
<!-- iCatalog list report: every cataloged file of each selected data store. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:output method="html"/>
	<xsl:variable name="report_application">iCatalog</xsl:variable>
	<xsl:variable name="report_name">File List</xsl:variable>
	<xsl:variable name="report_type">list</xsl:variable>
	<xsl:variable name="report_output">html</xsl:variable>
	<xsl:variable name="report_source_label">Select the Datastores to List</xsl:variable>
	<xsl:variable name="report_source_selection">multiple</xsl:variable>

	<xsl:template match="/">
		<html>
			<head><title>iCatalog File List</title></head>
			<body>
				<h1>iCatalog File List</h1>
				<xsl:for-each select="/DataStores/DataStore[@report='source']">
					<h2><xsl:value-of select="@volume_name"/> (<xsl:value-of select="@device_id"/>/<xsl:value-of select="@volume_serialnumber"/>)</h2>
					<table border="1">
						<tr><th>Name</th><th>Location</th><th>Category</th><th>Status</th></tr>
						<xsl:for-each select="file/file_info">
							<tr>
								<td><xsl:value-of select="@name"/></td>
								<td><xsl:value-of select="@location"/></td>
								<td><xsl:value-of select="@category"/></td>
								<td><xsl:value-of select="@status"/></td>
							</tr>
						</xsl:for-each>
					</table>
				</xsl:for-each>
			</body>
		</html>
	</xsl:template>
</xsl:stylesheet>
