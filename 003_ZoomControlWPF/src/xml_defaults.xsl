<?xml version="1.0" encoding="utf-8"?>
<!-- Shows the processing and mapping parameters of XmlParamsDialog as a page: each element on its
     own line, indented under its parent, with its attributes and its text. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes"/>

  <xsl:template match="/">
    <html>
      <body style="font-family: Segoe UI, Arial, sans-serif; font-size: 9pt">
        <xsl:apply-templates select="*"/>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="*">
    <div style="margin-left: 1.5em">
      <b><xsl:value-of select="name()"/></b>
      <xsl:for-each select="@*">
        <xsl:text> </xsl:text>
        <xsl:value-of select="name()"/>=<i><xsl:value-of select="."/></i>
      </xsl:for-each>
      <xsl:for-each select="text()[normalize-space()]">
        <xsl:text>: </xsl:text>
        <xsl:value-of select="normalize-space()"/>
      </xsl:for-each>
      <xsl:apply-templates select="*"/>
    </div>
  </xsl:template>
</xsl:stylesheet>
