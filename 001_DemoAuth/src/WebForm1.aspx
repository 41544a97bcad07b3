<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="DemoAuth.WebForm1" %>

<!DOCTYPE html>
<html>
<head>
    <title>DemoAuth</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
