// Stand-in for DevExpress (not served by any registry).
