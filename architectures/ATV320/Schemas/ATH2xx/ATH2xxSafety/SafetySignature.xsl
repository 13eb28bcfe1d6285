<?xml version="1.0" encoding="utf-8"?>
<!-- The safety signature report (012's SafetySignatureWizardervice): the serialized SafetyMachineSignature as HTML, one
     table per section the wizard added to the signature. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/SafetyMachineSignature">
    <html>
      <body>
        <h1>Safety Signature</h1>
        <xsl:apply-templates select="*[AddToSignature='true']"/>
      </body>
    </html>
  </xsl:template>
  <xsl:template match="GeneralInformation">
    <h2>General information</h2>
    <table>
      <tr><td>Date</td><td><xsl:value-of select="Date"/></td></tr>
      <tr><td>Device type</td><td><xsl:value-of select="DeviceType"/></td></tr>
      <tr><td>Device reference</td><td><xsl:value-of select="DeviceReference"/></td></tr>
      <tr><td>Device serial number</td><td><xsl:value-of select="DeviceSerilaNumber"/></td></tr>
      <tr><td>Machine name</td><td><xsl:value-of select="MachineName"/></td></tr>
      <tr><td>Company name</td><td><xsl:value-of select="CompanyName"/></td></tr>
      <tr><td>End user name</td><td><xsl:value-of select="EnduserName"/></td></tr>
      <tr><td>Comments</td><td><xsl:value-of select="Comments"/></td></tr>
    </table>
  </xsl:template>
  <xsl:template match="STOAInfo">
    <h2>Safe torque off (STO)</h2>
    <table>
      <tr><td>Activation</td><td><xsl:value-of select="ActivationValue"/></td></tr>
      <tr><td>Comments</td><td><xsl:value-of select="Comments"/></td></tr>
    </table>
  </xsl:template>
  <xsl:template match="SS1AInfo">
    <h2>Safe stop 1 (SS1)</h2>
    <table>
      <tr><td>Activation</td><td><xsl:value-of select="Activation"/></td></tr>
      <tr><td>Trip threshold</td><td><xsl:value-of select="TripThreshold"/></td></tr>
      <tr><td>Standstill level</td><td><xsl:value-of select="StandStillLevel"/></td></tr>
      <tr><td>Comments</td><td><xsl:value-of select="Comments"/></td></tr>
    </table>
  </xsl:template>
  <xsl:template match="GDLAInfo">
    <h2>Guard door locking (GDL)</h2>
    <table>
      <tr><td>Activation</td><td><xsl:value-of select="Activation"/></td></tr>
      <tr><td>Long delay</td><td><xsl:value-of select="GDLLongDelay"/></td></tr>
      <tr><td>Short delay</td><td><xsl:value-of select="GDLShortDelay"/></td></tr>
      <tr><td>Comments</td><td><xsl:value-of select="Comments"/></td></tr>
    </table>
  </xsl:template>
  <xsl:template match="TestInfo">
    <h2>Validation</h2>
    <table>
      <tr><td>Tests done</td><td><xsl:value-of select="IsTestDone"/></td></tr>
    </table>
  </xsl:template>
</xsl:stylesheet>
